-- The Modbus parts. The communication device G.ModbusTcpMaster (102 CmtDevice): 025's Modbus TCP master joined to the
-- CNC by 102's PhoenixAccessImp, logging through CdmLogImp; its settings (CmtDevice_ModbusTcpMaster.xml in the active
-- configuration: Enable, DictFiles, AttachInfo, Outputs, Inputs, Period) start it once the runtime is up when Enable
-- is set. 071's device manager G.ModBusM, made once the runtime is up (it reads G.Localizer): the devices of
-- ModBusConfig/DeviceSetting.ini beside the program, polled on the UI thread's timer; G.ModBusM.ShowDeviceViewDialog
-- makes its ModBusView.
luanet.load_assembly("ModBus")
luanet.load_assembly("ModbusTcpMaster")
luanet.load_assembly("Bravevia.Phoenix.DeviceManager")
local cdm = luanet.import_type("Bravevia.Phoenix.CommunicationDevice.CmtDevice")("ModbusTcpMaster",
    luanet.import_type("ModbusTcpMaster.ModbusTcpMasterImp")(),
    luanet.import_type("Bravevia.Phoenix.CommunicationDevice.PhoenixAccessImp")(),
    luanet.import_type("Bravevia.Phoenix.DeviceManager.CdmLogImp")())
CLR.Phoenix.AddPhoenix("G.ModbusTcpMaster", cdm)
Target = Target or {}
local initialize = Target.__Initialize
function Target.__Initialize()
    if initialize then initialize() end
    CLR.Phoenix.AddPhoenix("G.ModBusM", luanet.import_type("ModBus.DeviceManager").Instance)
    if cdm.Enable then cdm.Start = true end
end
