-- Settings of the runtime (Setting["key"]); the default, OEM and active configurations' Setting.lua may override them.
__Setting.period = 10                     -- runtime timer period, ms
__Setting.UIMainFilePath = "Main.xaml"    -- the main window, under UIDir
__Setting.ControllerType = "Normal"       -- the motion core's controller type (MotionControl.Core ControllerType)
