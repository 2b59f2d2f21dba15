/*
 * Exercises the TCP servers as they run inside the shared test host. Each test writes a parameter
 * file into a fresh data folder, then creates and starts the server through the host's Lua state.
 * It then talks to the server over a loopback socket. Log calls made by a test reach the client
 * only after the host's major timer is fired, so each check fires it before reading. Each server
 * is stopped in a finally block, and the folder is deleted on dispose.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Tcp;
using Xunit;
using Server = Bravevia.TcpServer.TcpServer;

namespace Communication.Tests
{
    /// <summary>The servers made by the main Lua state as the program's start script makes them, with the runtime's log and major timer.</summary>
    [Collection("TcpServer")]
    public class RuntimeJoinedTests : IDisposable
    {
        /// <summary>
        /// A free loopback port per test instance; Create writes it into the parameter file as
        /// ServerPort, and the clients below connect to it.
        /// </summary>
        private readonly int port = Loopback.FreePort();
        private readonly string dataDir = Path.Combine(Path.GetTempPath(), "RuntimeJoinedTests" + Guid.NewGuid().ToString("N"));
        private readonly TestHost host = TestHost.Instance;

        public RuntimeJoinedTests()
        {
            Directory.CreateDirectory(dataDir);
            // Set before any Create call, since Create writes its parameter file into this same
            // folder.
            PresistenceService.DataDir = dataDir;
        }

        private object Create(string type, string parameters)
        {
            // The type name appears twice in the file name, so type TcpServer gives
            // TcpServer_TcpServer.xml; Enable and ServerPort come first, with any extra Param
            // elements appended after them.
            File.WriteAllText(Path.Combine(dataDir, type + "_" + type + ".xml"),
                $"<Parameters><Param name=\"Enable\">True</Param><Param name=\"ServerPort\">{port}</Param>{parameters}</Parameters>");
            // The script registers the new object with AddPhoenix under G.<type> and sets Start
            // only when Enable is true; the object is then fetched back by '#' plus the type name.
            host.Lua.DoString($@"luanet.load_assembly(""Bravevia.TcpServer"")
                local server = luanet.import_type(""Bravevia.TcpServer.{type}"")()
                CLR.Phoenix.AddPhoenix(""G.{type}"", server)
                if server.Enable then server.Start = true end");
            return Phoenix.GetObject("#" + type);
        }

        /// <summary>Reads up to the line holding text (the log of the runtime and of other servers' log bars is pushed too).</summary>
        private static string ReadUntil(StreamReader reader, string text)
        {
            string line;
            // Lines that don't contain text are discarded; if the stream ends first, ReadLine
            // gives null and Contains throws, so a closed connection ends the wait with an
            // exception.
            while (!(line = reader.ReadLine()).Contains(text))
            {
            }
            return line;
        }

        private static string Ask(StreamReader reader, NetworkStream stream, string command)
        {
            // Encoded with Encoding.Default to match the reader; the reply is picked out by its
            // ';CN=<command>;' fragment.
            byte[] bytes = Encoding.Default.GetBytes(CCommand.AddPacket("CN=" + command + ";CP=&&&&"));
            stream.Write(bytes, 0, bytes.Length);
            return ReadUntil(reader, ";CN=" + command + ";");
        }

        [Fact]
        public void ErrorsAndWarningsGoToTheClientsAndOpenErrorStatesAreReported()
        {
            var server = (Server)Create("TcpServer", "");
            try
            {
                Assert.True(server.IsRun);
                using (var raw = new TcpClient("127.0.0.1", port))
                {
                    var stream = raw.GetStream();
                    var reader = new StreamReader(stream, Encoding.Default);
                    // Waits until the server counts this connection, so the pushes that follow
                    // have a session to reach.
                    Assert.True(Loopback.WaitFor(() => Server.svr.SessionCount == 1));
                    Log.Information("Spindle warm");
                    Log.Error("Spindle overload");
                    host.Timer.Fire();
                    // ReadUntil returns the first line holding Spindle, so this also shows that
                    // the information entry 'Spindle warm' was not pushed ahead of the error.
                    Assert.EndsWith(";CN=30001;CP=&&Spindle overload&&", ReadUntil(reader, "Spindle"));

                    // Command 20015 answers with the message of the open DoorE7 state; after
                    // StateOut and another tick, its payload is empty.
                    Log.StateIn("Error", "DoorE7", "Door open");
                    host.Timer.Fire();
                    Assert.EndsWith(";CP=&&Door open&&", Ask(reader, stream, "20015"));
                    Log.StateOut("Error", "DoorE7");
                    host.Timer.Fire();
                    Assert.EndsWith(";CP=&&&&", Ask(reader, stream, "20015"));
                }
            }
            finally
            {
                server.Stop = true;
            }
        }

        [Fact]
        public void StatesStillOpenAtStartAreRotatedAsStatuses()
        {
            // The state is opened before the CLogBar is built, and it is closed in finally so
            // other tests sharing the log don't see it.
            Log.StateIn("Error", "CoolantE9", "Coolant low");
            try
            {
                var bar = new Bravevia.TcpServer.CLogBar();
                // Find returns null when no item has that StateId, so a missing item fails with a
                // NullReferenceException rather than an assertion.
                Assert.True(bar.StatusItems.Find(item => item.Item.StateId == "CoolantE9").IsStatus);
            }
            finally
            {
                Log.StateOut("Error", "CoolantE9");
            }
        }

        [Fact]
        public void CustomServerHandsWhatItReceivesToItsLuaTarget()
        {
            // Appends each text the target receives, plus a '|', to the global Received, so the
            // order of calls can be compared as one string.
            host.Lua.DoString("Received = '' function OnTcp(text) Received = Received .. text .. '|' end");
            var server = (Bravevia.TcpServer.CustomTcpServer)Create("CustomTcpServer", "<Param name=\"RecvTarget\">OnTcp</Param>");
            try
            {
                using (var raw = new TcpClient("127.0.0.1", port))
                {
                    var stream = raw.GetStream();
                    byte[] bytes = Encoding.Default.GetBytes("label 42");
                    stream.Write(bytes, 0, bytes.Length);
                    // The server calls the target with WH_ServerStart and WH_ClientConnect before
                    // it passes on the data.
                    Assert.True(Loopback.WaitFor(() => (string)host.Lua["Received"] == "WH_ServerStart|WH_ClientConnect|label 42|"));
                    server.SendMsg = "ack";
                    var answer = new byte[3];
                    Assert.Equal(3, stream.Read(answer, 0, 3));
                    Assert.Equal("ack", Encoding.Default.GetString(answer));
                }
                // After the client is disposed, the last text passed to the target is
                // WH_ClientColse.
                Assert.True(Loopback.WaitFor(() => ((string)host.Lua["Received"]).EndsWith("|WH_ClientColse|")));
            }
            finally
            {
                server.Stop = true;
            }
        }

        public void Dispose()
        {
            Directory.Delete(dataDir, true);
        }
    }
}
