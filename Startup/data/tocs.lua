-- The tocs of this installation: name = { dir = folder holding its toc.xml } (relative to the program's folder).
Tocs = {
    plugin = { dir = "Tocs/plugin" },
    Preview = { dir = "Tocs/Preview" },
    PrintEngine = { dir = "Tocs/PrintEngine" },
    MultiFilesTask = { dir = "Tocs/MultiFilesTask" },
    LBLigature = { dir = "Tocs/LBLigature" },
    ProcessStatistic = { dir = "Tocs/ProcessStatistic" },
    SystemFunction = { dir = "Tocs/SystemFunction" },
    LoadFactorMonitor = { dir = "Tocs/LoadFactorMonitor" },
    TcpServer = { dir = "Tocs/TcpServer" },
    -- TcpClient = { dir = "Tocs/TcpClient" },   -- where the machine links to another one
}
