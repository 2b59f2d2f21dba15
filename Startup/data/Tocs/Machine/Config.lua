-- The machine's configuration, read by Machine.lua (in the main Lua state; the motion core reads Machine.Core).
Machine = {
    -- The motion-control device (G.Device0) and, for the stand-in board, the controller models on each of its buses.
    Device = "Device0",
    Buses = { { "LD5S" } },
    -- The motion core's axes by index (G.Axes[i], G.Axes.<name>); Core.toc.init beside the program sizes the core.
    -- Each axis is a PhysicalAxis unless AxisTypes names another class of the core by index (S: the servo spindle).
    -- Their parameters (Activated, ...) are the files <class>_<name>.xml of the active configuration.
    Axes = { [0] = "X", "Y", "Z", "S" },
    AxisTypes = { [3] = "Spindle.ServoSpindle" },
    -- Which core axis each channel j of controller c drives: Adapter[c].Map[j] (-1: none; a -1 ends the list).
    Core = { Adapter = { NumOfController = 1, [0] = { Map = { [0] = 0, 1, 2, 3, -1 } } } },
    -- The bus drives (G.Servos[axis]) of controller 0's channels in the Map above: the slave address of each
    -- channel's drive, taken where the drive parameter ServoID (ServoManager) is not set yet (0: no bus drive).
    -- Their parameter libraries are BusServoConfig/*.prm beside the program.
    ServoIDs = { [0] = 1, 2, 3, 4 },
    -- The NC channels by index (G.Ch<i>, G.Channels[i]), each configured by the table of its name: Index = the
    -- channel's issuer, Map = its core axes, Motions = its components; a spindle for rigid tapping is mapped as
    -- DrillTap = { Map = "<spindle>:<axis>" } (channel axis indexes); work coordinates WorkCoor = { Coors = "G54,...", Current = "G54" }
    -- (default G54-G59), tools Tools = { Count = n } and cutter compensations CutterCompensations = { Count = n }
    -- (entry 0: none); Track is the track view's look-ahead of the loaded program; Spindle = the name of the core
    -- axis that is the channel's spindle (its item "Spindle": speed S, actual speed SA, override SR); Handwheel (in
    -- the channel's mode HW) = { HandwheelDevice = the G path of its device, Map = "<device's axis number>:<channel
    -- axis>,..." }, whose device the channel's handwheel gear "Gear" (the pad's guide) also reads.
    Channels = { [0] = "Ch0" },
    Ch0 = { Type = "MC", Index = 0, Map = "0,1,2,3", Mode = "Auto", DrillTap = { Map = "3:2" }, Spindle = "S",
            Handwheel = { HandwheelDevice = "G.HandwheelDevice", Map = "1:0,2:1,3:2" },
            Motions = { "Auto", "Jog", "Increase", "DrillTap", "WorkCoor", "Tools", "Track", "CutterCompensations", "Handwheel" } },
    -- The handwheel device (G.HandwheelDevice): its pulse count, ratio (0: x1, 1: x10, 2: x100, 3: x1000) and axis
    -- number (0: none) are inputs of the stand-in board, each the G path of the port it reads (the LD5S's handwheel).
    HandwheelDevice = {
        PulseCount = "G.Device0.Adapter.Bus0.Controller0.Handwheel_PulseCount",
        Ratio = "G.Device0.Adapter.Bus0.Controller0.Handwheel_Ratio",
        AxisNo = "G.Device0.Adapter.Bus0.Controller0.Handwheel_AxisNo",
    },
    -- The machine's fixed position (the control pad's back to fixed position, Target.Location.ToFixedPosition):
    -- the machine position each axis named goes to.
    FixedPosition = { X = 100, Y = 100, Z = 50 },
}

-- Redistribution of a source axis's motion to destination axes (G.Distribute, the motion core's adjust hook):
-- Distribute[source core axis] = { [0] = destination, ... }; this machine has none.
Distribute = {}
