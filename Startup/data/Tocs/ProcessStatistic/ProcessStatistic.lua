-- Process statistics (094) of channel 0's automatic runs, made once the channels are up.
luanet.load_assembly("ProcessStatistic")
Target = Target or {}
local initialize = Target.__Initialize
function Target.__Initialize()
    if initialize then initialize() end
    -- The records (ProcessData<channel>.db, RunDate<channel>.xml) are kept in the active configuration.
    luanet.import_type("ProcessStatistic.RunDateModel").DbFolder = CLR.Phoenix.GetPhoenix("Phoenix.G.Setting.ActiveConfigDir")
    ProcessStatistic = luanet.import_type("ProcessStatistic.ProcessStatisticEx")()   -- follows #Ch0.Auto
    CLR.Phoenix.AddPhoenix("G.ProcessStatisticExByTask", luanet.import_type("ProcessStatistic.ProcessStatisticExByTask")())
end
