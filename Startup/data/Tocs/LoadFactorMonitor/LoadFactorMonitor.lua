-- The axes' load factor (066) over 005's axis monitor: Phoenix.G.LoadFactorMonitor.Start = true / .Stop = true,
-- [i].CumulativeLoadFactor (096's UserParm reads [i].MonoitorSlot2).
luanet.load_assembly("LoadFactorMonitor")
luanet.load_assembly("ControllerApp")
Target = Target or {}
local initialize = Target.__Initialize
function Target.__Initialize()
    if initialize then initialize() end
    local monitor = luanet.import_type("LoadFactorMonitor.LoadFactorMonitor")()
    monitor:Initialize(luanet.import_type("ControllerApp.Monitor").Instance)
    CLR.Phoenix.AddPhoenix("G.LoadFactorMonitor", monitor)
end
