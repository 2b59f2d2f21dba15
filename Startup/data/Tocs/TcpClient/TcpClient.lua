-- The link to another machine (056), for installations that have one (add TcpClient to tocs.lua). Settings in the active
-- configuration: TcpClient_TcpClient.xml (ServerIP, ServerPort, cycles), the G paths it maps in TcpClientConfig.cfg beside
-- the program; CustomTcpClient_CustomTcpClient.xml (Enable, ServerIP, ServerPort).
luanet.load_assembly("Bravevia.TcpClient")
local link = luanet.import_type("Bravevia.TcpClient.TcpClient")("TcpClient")
CLR.Phoenix.AddPhoenix("G.TcpClient", link)
link.ConnectServer = true          -- links and keeps re-linking; setting its DisconnectServer true stops
local customClient = luanet.import_type("Bravevia.TcpClient.CustomTcpClient")("CustomTcpClient")
CLR.Phoenix.AddPhoenix("G.CustomTcpClient", customClient)
if customClient.Enable then customClient.ConnectServer = true end
