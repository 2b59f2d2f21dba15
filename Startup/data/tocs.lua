-- The tocs of this installation: name = { dir = folder holding its toc.xml } (relative to the program's folder).
Tocs = {
    Machine = { dir = "Tocs/Machine" },     -- the machine (G.DeviceManager, G.Axes, G.Ch0, ...), made while the tocs load
    plugin = { dir = "Tocs/plugin" },
    Preview = { dir = "Tocs/Preview" },
    PrintEngine = { dir = "Tocs/PrintEngine" },
    MultiFilesTask = { dir = "Tocs/MultiFilesTask" },
    LBLigature = { dir = "Tocs/LBLigature" },
    ProcessStatistic = { dir = "Tocs/ProcessStatistic" },
    SystemFunction = { dir = "Tocs/SystemFunction" },
    LoadFactorMonitor = { dir = "Tocs/LoadFactorMonitor" },
    TcpServer = { dir = "Tocs/TcpServer" },
    Modbus = { dir = "Tocs/Modbus" },       -- G.ModbusTcpMaster (025 over the CNC), G.ModBusM (071): see their settings
    PLC = { dir = "Tocs/PLC" },             -- the machine's PLC program (its "plc" file set)
    -- TcpClient = { dir = "Tocs/TcpClient" },   -- where the machine links to another one
}
