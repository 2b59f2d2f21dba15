-- Process statistics (094) of channel 0's automatic runs, made once the channels are up.
luanet.load_assembly("ProcessStatistic")
Target = Target or {}
local initialize = Target.__Initialize
function Target.__Initialize()
    if initialize then initialize() end
    ProcessStatistic = luanet.import_type("ProcessStatistic.ProcessStatisticEx")()   -- follows #Ch0.Auto
    CLR.Phoenix.AddPhoenix("G.ProcessStatisticExByTask", luanet.import_type("ProcessStatistic.ProcessStatisticExByTask")())
end
