-- Phoenix access for the engine data scripts: Phoenix["G.a.b"] reads and writes the host's data
-- through GetPhoenix/SetPhoenix; PhoenixType(key) gives its type code (-1 unset, 1 text/int, 3 real, 4 bool).
Phoenix = setmetatable({}, {
  __index = function(_, key) return GetPhoenix(key) end,
  __newindex = function(_, key, value) SetPhoenix(key, value) end,
})
function PhoenixType(key) return GetType(key) end
