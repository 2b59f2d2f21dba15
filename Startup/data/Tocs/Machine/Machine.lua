-- Boot script of the Machine toc: makes the machine of Config.lua (beside it) through the parts' own classes while
-- the tocs load, and puts it into G under the names the parts read: G.Setting, G.Localizer (.Lang), G.Device0 and
-- G.Device (the motion-control device), G.DeviceManager, G.Axes, G.Mcc (the motion core), G.Servos (the bus drives),
-- G.HandwheelDevice (the handwheel's inputs), G.Ch<i> and G.Channels[i] (each with its "QEC", the "Spindle" it names and its
-- handwheel gear "Gear"), G.Monitor (the axis monitor), G.Absolute (absolute encoders),
-- G.MonitorinDiagnosisAddress (load monitoring), G.Distribute (axis redistribution), G.BitPortManager (the
-- controllers' bit ports); MonitorEx is opened on the device manager and the firmware update list
-- (FirmwareUpdate.Instance) on the device. The device manager's licence check and connection watch, the drives'
-- watch and the bit port tables start once the runtime is up. Tocs.__TocFiles lists the tocs for the diagnosis scans.
local dir = debug.getinfo(1, "S").source:match("^@(.-)[^/\\]*$")
dofile(dir .. "Config.lua")
luanet.load_assembly("LuaNet")
luanet.load_assembly("Bravevia.Phoenix.Framework")
luanet.load_assembly("Bravevia.MotionControl")
luanet.load_assembly("Bravevia.Phoenix.DeviceManager")
luanet.load_assembly("Bravevia.Phoenix.MotionControl.Core")
luanet.load_assembly("Bravevia.Phoenix.MotionControl.Channel")
luanet.load_assembly("ControllerApp")
luanet.load_assembly("Bravevia.Phoenix.MotionControl.BusServo")
luanet.load_assembly("Bravevia.Phoenix.MotionControl.QEC")
luanet.load_assembly("Bravevia.Wood.UI.Controls")
luanet.load_assembly("Startup")
luanet.load_assembly("Distribute")
local runtime = luanet.import_type("Bravevia.Phoenix.Framework.Runtime").Instance

CLR.Phoenix.AddPhoenix("G.Setting", runtime.Setting)
CLR.Phoenix.AddPhoenix("G.Localizer", luanet.import_type("Startup.Language")())

-- The manufacturer's password (114 Password "Manufacturer": kept as the user's Software\Phoenix value Manufacturer,
-- which NcTune.exe's login checks too); NcTune's password change (047) edits it.
luanet.load_assembly("Bravevia.Phoenix.UI.Controls")
CLR.Phoenix.AddPhoenix("G.Manufacturer", luanet.import_type("Bravevia.Phoenix.UI.Controls.Password")("Manufacturer"))

-- The device on the stand-in board's buses; the device manager opens it and collects its controllers.
-- Lengths are taken with rawlen (the same as # on these plain tables): the address scan reads "#Name" as a G path.
local String, Array = luanet.ctype(luanet.import_type("System.String")), luanet.import_type("System.Array")
local buses = Array.CreateInstance(String:MakeArrayType(), rawlen(Machine.Buses))
for b, models in ipairs(Machine.Buses) do
    local bus = Array.CreateInstance(String, rawlen(models))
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
local axes = core.Axes
for i = 0, rawlen(Machine.Axes) do
    local axisType = luanet.import_type("Bravevia.Phoenix.MotionControl.Core." .. (Machine.AxisTypes[i] or "PhysicalAxis"))
    axes:set_Item(i, axisType(Machine.Axes[i], i))
end
local coreLua = luanet.import_type("LuaNet.CLua")()
local CLuaDLL = luanet.import_type("LuaNet.CLuaDLL")
CLuaDLL.LuaLDoFile(coreLua.LuaState, dir .. "Config.lua")
CLuaDLL.GetGlobal(coreLua.LuaState, "Machine")
coreLua:Enter("Core")
core.MCC:Initialization(coreLua.LuaState)
axes:Initialization(coreLua)
core.MCC:Initiate(coreLua.LuaState)     -- the axis error compensation (Setting.AxesErrFilePath)
-- The bus drives of controller 0, one per channel of its Map (the core axes). The stand-in board has no bus
-- master: two blocks of memory stand for its down and up FIFOs (the drive stand-in only needs them given).
local Marshal = luanet.import_type("System.Runtime.InteropServices.Marshal")
CLuaDLL.DoString(coreLua.LuaState, "return Machine.Core.Adapter[0]")
for _, fifo in ipairs({ "BusDownFifo", "BusUpFifo" }) do
    CLuaDLL.LuaPushLightUserData(coreLua.LuaState, Marshal.AllocHGlobal(64))
    CLuaDLL.SetField(coreLua.LuaState, -2, fifo)
end
CLuaDLL.Pop(coreLua.LuaState, 1)
local servos = luanet.import_type("Bravevia.Phoenix.MotionControl.BusServo.ServoManager").Instance
for i = 0, rawlen(Machine.ServoIDs) do
    if servos.ServoID:get_Item(i) == 0 then servos.ServoID:set_Item(i, Machine.ServoIDs[i]) end
end
servos:Initialize(coreLua, "Machine.Core")
-- The axis redistribution of the Distribute table, handed to the motion core as its adjust hook.
local distribute = luanet.import_type("Distribute.Distribute")()
distribute:Initialization(coreLua, "Distribute")
core.MCC:UpdateAdjusterEx(distribute)
coreLua:Dispose()
CLR.Phoenix.AddPhoenix("G.Axes", axes)
CLR.Phoenix.AddPhoenix("G.Mcc", core.MCC)
CLR.Phoenix.AddPhoenix("G.Servos", servos)
CLR.Phoenix.AddPhoenix("G.Distribute", distribute)

-- The handwheel device of Machine.HandwheelDevice: each input is a port mapping of the port its G path names, bound to
-- that port as the PLC's IO mapping binds one and addressed as the board's handwheel issuer reads it (the port's
-- AnalogPortInfo: bus * 1000 + controller * 100 + analog input); its Initialization reads them as the globals
-- <input>_PortMapping of a script state of its own.
luanet.load_assembly("Bravevia.Phoenix.Plc")
local InPortMapping = luanet.import_type("Bravevia.Phoenix.Plc.InPortMapping`1[[System.Int32, mscorlib]]")
local FuncOfInt = luanet.ctype(luanet.import_type("System.Func`1[System.Int32]"))
local Delegate = luanet.import_type("System.Delegate")
local handwheelDevice = luanet.import_type("Bravevia.Phoenix.MotionControl.Channel.Motions.HandwheelDevice")("HandwheelDevice")
local deviceLua = luanet.import_type("LuaNet.NLua")()
for input, path in pairs(Machine.HandwheelDevice) do
    local controllerPath, port = path:match("^(.*)%.([^.]+)$")
    local controller = CLR.Phoenix.GetPhoenix(controllerPath)
    local mapping = InPortMapping(0)
    mapping.Portname = path
    mapping.Address = tonumber(controller[port .. "_Obj"].AnalogPortInfo)
    mapping:Binding(path, controller, Delegate.CreateDelegate(FuncOfInt, controller, "get_" .. port))
    deviceLua:set_Item(input .. "_PortMapping", mapping)
end
handwheelDevice:Initialization(deviceLua, "Machine.HandwheelDevice")
deviceLua:Dispose()
CLR.Phoenix.AddPhoenix("G.HandwheelDevice", handwheelDevice)

-- The NC channels over the axes, each configured by the table of its name in Machine.
local channels = luanet.import_type("Bravevia.Phoenix.MotionControl.Channel.Channels")()
local MCChannel = luanet.import_type("Bravevia.Phoenix.MotionControl.Channel.MCChannel")
local QEC = luanet.import_type("Bravevia.Phoenix.MotionControl.QEC.QEC")
for i = 0, rawlen(Machine.Channels) do
    local channel = MCChannel(Machine.Channels[i])
    channel:Initialization(runtime.MainLua, "Machine." .. Machine.Channels[i])
    local spindle = Machine[Machine.Channels[i]].Spindle
    if spindle then channel:set_Item("Spindle", CLR.Phoenix.GetPhoenix("G.Axes." .. spindle)) end
    local qec = QEC("QEC")      -- the channel's quadrant error compensation, its component "QEC" (Channel.QEC)
    channel:Add(qec, "QEC")
    qec:Initialization()
    -- The handwheel gear of the channel's Auto, its component "Gear", on the device of the channel's handwheel.
    local handwheel = channel:get_Item("Handwheel")
    local gear = luanet.import_type("Bravevia.Phoenix.MotionControl.Channel.HandwheelGear")(handwheel and handwheel.HandwheelDevice, "Gear", channel.Auto)
    channel:Add(gear, "Gear")
    gear:Initialization()
    channels:set_Item(i, channel)
    CLR.Phoenix.AddPhoenix("G.Ch" .. i, channel)
end
CLR.Phoenix.AddPhoenix("G.Channels", channels)

-- The axis monitor of the axes' controllers (servo monitor slots; the load-factor monitor reads it).
local monitor = luanet.import_type("ControllerApp.Monitor").Instance
monitor:Initialization(axes, deviceManager.AxesCtrls)
CLR.Phoenix.AddPhoenix("G.Monitor", monitor)
luanet.import_type("ControllerApp.MonitorEx").Instance:Initialization(deviceManager)
local absolute = luanet.import_type("ControllerApp.Absolute").Instance
absolute:Initialization(axes, deviceManager.AxesCtrls)
CLR.Phoenix.AddPhoenix("G.Absolute", absolute)
local diagnosis = luanet.import_type("Bravevia.Wood.UI.Controls.MonitorinDiagnosisAddress")()
diagnosis:Initialize()
CLR.Phoenix.AddPhoenix("G.MonitorinDiagnosisAddress", diagnosis)
luanet.import_type("ControllerApp.FirmwareUpdate").Instance:Initialization(device)
-- The bit ports of the device's controllers (their ports as DriverCH365/<model>.device beside the program lists them).
local bitPorts = luanet.import_type("Bravevia.Phoenix.DeviceManager.BitPortManager")(deviceManager.Topology)
CLR.Phoenix.AddPhoenix("G.BitPortManager", bitPorts)

Target = Target or {}
local initialize = Target.__Initialize
function Target.__Initialize()
    if initialize then initialize() end
    deviceManager:Launch()
    servos:Launch()
    bitPorts:Launch()
end

-- The tocs as NcConfig lists them (Tocs.__TocFiles = { { name, folder }, ... }), which the diagnosis scans read; made
-- here, once the runtime has taken its tocs from the Tocs table.
local tocFiles = {}
for name, toc in pairs(Tocs) do
    if type(toc) == "table" and toc.dir then
        table.insert(tocFiles, { name, luanet.import_type("System.IO.Path").Combine(runtime.Setting.BootDir, toc.dir) })
    end
end
Tocs.__TocFiles = tocFiles
