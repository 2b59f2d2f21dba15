-- System functions (096): helpers in G; the IO check and the datum watch once the runtime is up.
luanet.load_assembly("SystemFunction")
local function sf(name) return luanet.import_type("SystemFunction." .. name) end
CLR.Phoenix.AddPhoenix("G.ApplicationHelper", sf("ApplicationHelper")())
CLR.Phoenix.AddPhoenix("G.StoreLog", sf("StoreLog")())
CLR.Phoenix.AddPhoenix("G.WoodSetDatum", sf("WoodSetDatum").Instance)
CLR.Phoenix.AddPhoenix("G.FileHelper", sf("FileHelper")())
Target = Target or {}
local initialize = Target.__Initialize
function Target.__Initialize()
    if initialize then initialize() end
    local checkIO = sf("CheckIOTest")("CheckIOTest")
    checkIO:Launch()
    CLR.Phoenix.AddPhoenix("G.CheckIOTest", checkIO)
    DatumAdjust = sf("DatumAdjust").Instance               -- watches the axes' limits on the major timer
    sf("DynManagerSave").Instance:Launch()                 -- saves dynamic data on channel state / file load / absolute read
    sf("DeviceInfoManager").Instance.DeviceManager = CLR.Phoenix.GetPhoenix("#DeviceManager")
end
