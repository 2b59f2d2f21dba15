-- Boot script of the Machine toc: makes the machine of Config.lua (beside it) through the parts' own classes while
-- the tocs load, and puts it into G under the names the parts read: G.Setting, G.Localizer (.Lang), G.Device0 and
-- G.Device (the motion-control device), G.DeviceManager, G.Axes, G.Ch<i> and G.Channels[i], G.Monitor (the axis
-- monitor). The device manager's licence check and connection watch start once the runtime is up.
local dir = debug.getinfo(1, "S").source:match("^@(.-)[^/\\]*$")
dofile(dir .. "Config.lua")
luanet.load_assembly("LuaNet")
luanet.load_assembly("Bravevia.Phoenix.Framework")
luanet.load_assembly("Bravevia.MotionControl")
luanet.load_assembly("Bravevia.Phoenix.DeviceManager")
luanet.load_assembly("Bravevia.Phoenix.MotionControl.Core")
luanet.load_assembly("Bravevia.Phoenix.MotionControl.Channel")
luanet.load_assembly("ControllerApp")
luanet.load_assembly("Startup")
local runtime = luanet.import_type("Bravevia.Phoenix.Framework.Runtime").Instance

CLR.Phoenix.AddPhoenix("G.Setting", runtime.Setting)
CLR.Phoenix.AddPhoenix("G.Localizer", luanet.import_type("Startup.Language")())

-- The device on the stand-in board's buses; the device manager opens it and collects its controllers.
local String, Array = luanet.ctype(luanet.import_type("System.String")), luanet.import_type("System.Array")
local buses = Array.CreateInstance(String:MakeArrayType(), #Machine.Buses)
for b, models in ipairs(Machine.Buses) do
    local bus = Array.CreateInstance(String, #models)
    for c, model in ipairs(models) do bus:SetValue(model, c - 1) end
    buses:SetValue(bus, b - 1)
end
luanet.import_type("Bravevia.MotionControl.NativeDriver").Buses = buses
local device = luanet.import_type("Bravevia.MotionControl.Device")(Machine.Device)
local deviceManager = luanet.import_type("Bravevia.Phoenix.DeviceManager.DeviceManager")("DeviceManager")
deviceManager:Initialization(device, false)
CLR.Phoenix.AddPhoenix("G." .. Machine.Device, device)
CLR.Phoenix.AddPhoenix("G.Device", device)
CLR.Phoenix.AddPhoenix("G.DeviceManager", deviceManager)

-- The motion core (the device's realtime core) and its axes, placed on the controllers by Machine.Core.
local core = luanet.import_type("Bravevia.Phoenix.MotionControl.Core.MotionControlCore")
local PhysicalAxis = luanet.import_type("Bravevia.Phoenix.MotionControl.Core.PhysicalAxis")
local axes = core.Axes
for i = 0, #Machine.Axes do axes:set_Item(i, PhysicalAxis(Machine.Axes[i], i)) end
local coreLua = luanet.import_type("LuaNet.CLua")()
local CLuaDLL = luanet.import_type("LuaNet.CLuaDLL")
CLuaDLL.LuaLDoFile(coreLua.LuaState, dir .. "Config.lua")
CLuaDLL.GetGlobal(coreLua.LuaState, "Machine")
coreLua:Enter("Core")
core.MCC:Initialization(coreLua.LuaState)
axes:Initialization(coreLua)
coreLua:Dispose()
CLR.Phoenix.AddPhoenix("G.Axes", axes)

-- The NC channels over the axes, each configured by the table of its name in Machine.
local channels = luanet.import_type("Bravevia.Phoenix.MotionControl.Channel.Channels")()
local MCChannel = luanet.import_type("Bravevia.Phoenix.MotionControl.Channel.MCChannel")
for i = 0, #Machine.Channels do
    local channel = MCChannel(Machine.Channels[i])
    channel:Initialization(runtime.MainLua, "Machine." .. Machine.Channels[i])
    channels:set_Item(i, channel)
    CLR.Phoenix.AddPhoenix("G.Ch" .. i, channel)
end
CLR.Phoenix.AddPhoenix("G.Channels", channels)

-- The axis monitor of the axes' controllers (servo monitor slots; the load-factor monitor reads it).
local monitor = luanet.import_type("ControllerApp.Monitor").Instance
monitor:Initialization(axes, deviceManager.AxesCtrls)
CLR.Phoenix.AddPhoenix("G.Monitor", monitor)

Target = Target or {}
local initialize = Target.__Initialize
function Target.__Initialize()
    if initialize then initialize() end
    deviceManager:Launch()
end
