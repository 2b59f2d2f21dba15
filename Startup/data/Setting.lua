-- Settings of the runtime (Setting["key"]); the default, OEM and active configurations' Setting.lua may override them.
__Setting.period = 10                     -- runtime timer period, ms
__Setting.UIMainFilePath = "Main.xaml"    -- the main window, under UIDir
__Setting.ControllerType = "BusMII"       -- the motion core's controller type (MotionControl.Core ControllerType): the bus drives of Machine.ServoIDs

-- The IO map (<IO><I L P/><O L P/></IO>) and the bit ports' own settings of the active configuration
-- (Bootstrapper.cfg's ActiveConfigDir beside this file), read and written by G.BitPortManager.
local dir = debug.getinfo(1, "S").source:match("^@(.-)[^/\\]*$")
__Setting.IOFilePath = dir .. "Config/Active/IOMap.cfg"
__Setting.BitPortFilePath = dir .. "Config/Active/BitPort.cfg"
