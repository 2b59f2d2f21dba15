-- The remote-control server (017), run on the start thread (its monitor timer needs it). Settings in the active configuration:
-- TcpServer_TcpServer.xml (Enable, ServerPort, LogEnable); CustomTcpServer_CustomTcpServer.xml (Enable, ServerPort, RecvTarget:
-- the Lua function handed the received text).
luanet.load_assembly("Bravevia.TcpServer")
local server = luanet.import_type("Bravevia.TcpServer.TcpServer")()
CLR.Phoenix.AddPhoenix("G.TcpServer", server)
if server.Enable then server.Start = true end
local custom = luanet.import_type("Bravevia.TcpServer.CustomTcpServer")()
CLR.Phoenix.AddPhoenix("G.CustomTcpServer", custom)
if custom.Enable then custom.Start = true end
