-- Memory reference snapshots of a Lua state, for the diagnosis window's Lua pages (XDiagnosis.Launch loads this
-- into the main and the UI Lua state).
-- MemoryReferenceInfo.m_cMethods.DumpMemorySnapshot(savePath, extraName, maxRecords, rootName, root) writes
--   "LuaMemRefInfo-All-[time][-extraName].txt" in savePath: one line per table/function/userdata/thread reachable
--   from root (default: the registry), "<references>\t<type>\t<first path>", most referenced first; maxRecords > 0
--   keeps that many lines.
-- MemoryReferenceInfo.m_cMethods.DumpMemorySnapshotComparedFile(savePath, extraName, maxRecords, before, after)
--   writes "LuaMemRefInfo-Compared-[time][-extraName].txt": the lines of the after-file whose path the before-file
--   lacks (objects created between the two snapshots).
MemoryReferenceInfo = { m_cMethods = {} }

local function collect(root, rootName)
  local seen, list, queue = {}, {}, { { root, rootName } }
  local head = 1
  local function add(obj, path)
    local kind = type(obj)
    if kind ~= "table" and kind ~= "function" and kind ~= "userdata" and kind ~= "thread" then return end
    local record = seen[obj]
    if record then record.count = record.count + 1 return end
    record = { kind = kind, path = path, count = 1 }
    seen[obj] = record
    list[#list + 1] = record
    queue[#queue + 1] = { obj, path }
  end
  add(root, rootName)
  while head <= #queue do
    local obj, path = queue[head][1], queue[head][2]
    head = head + 1
    if type(obj) == "table" and obj ~= seen then
      local mt = getmetatable(obj)
      if type(mt) == "table" then add(mt, path .. ".[metatable]") end
      for k, v in pairs(obj) do
        add(k, path .. ".[key]")
        add(v, path .. "." .. tostring(k))
      end
    elseif type(obj) == "function" then
      local i = 1
      while true do
        local name, value = debug.getupvalue(obj, i)
        if not name then break end
        add(value, path .. ".[upvalue]" .. name)
        i = i + 1
      end
    end
  end
  table.sort(list, function(a, b) return a.count > b.count or (a.count == b.count and a.path < b.path) end)
  return list
end

local function fileName(savePath, kind, extraName)
  local name = "LuaMemRefInfo-" .. kind .. "-[" .. os.date("%Y%m%d-%H%M%S") .. "]"
  if extraName and extraName ~= "" then name = name .. "-[" .. extraName .. "]" end
  return savePath .. "/" .. name .. ".txt"
end

local function write(path, lines, maxRecords)
  local file = assert(io.open(path, "w"))
  for i, line in ipairs(lines) do
    if maxRecords and maxRecords > 0 and i > maxRecords then break end
    file:write(line, "\n")
  end
  file:close()
  return path
end

function MemoryReferenceInfo.m_cMethods.DumpMemorySnapshot(savePath, extraName, maxRecords, rootName, root)
  local lines = {}
  for _, record in ipairs(collect(root or debug.getregistry(), rootName or "registry")) do
    lines[#lines + 1] = record.count .. "\t" .. record.kind .. "\t" .. record.path
  end
  return write(fileName(savePath, "All", extraName), lines, maxRecords)
end

function MemoryReferenceInfo.m_cMethods.DumpMemorySnapshotComparedFile(savePath, extraName, maxRecords, before, after)
  local known = {}
  for line in io.lines(before) do
    known[line:match("^[^\t]*\t[^\t]*\t(.*)$") or line] = true
  end
  local lines = {}
  for line in io.lines(after) do
    if not known[line:match("^[^\t]*\t[^\t]*\t(.*)$") or line] then lines[#lines + 1] = line end
  end
  return write(fileName(savePath, "Compared", extraName), lines, maxRecords)
end
