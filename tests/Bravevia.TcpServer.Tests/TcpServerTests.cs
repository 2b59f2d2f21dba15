/*
 * Each test starts the TcpServer on a free port, enabled through a parameter file in a fresh data
 * directory, with a Probe published as G.TcpProbe. The tests talk to it through RemoteCNC or a raw
 * socket. They cover setting and reading G paths, enum values sent by name, configured commands
 * taking priority over built-in ones, unknown commands getting no reply, and monitored values
 * pushed on change. The tests share the server's static svr, so they run one at a time in the
 * TcpServer collection.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Tcp;
using Xunit;
using Cnc = Bravevia.RemoteCNC.RemoteCNC;
using Server = Bravevia.TcpServer.TcpServer;

namespace Communication.Tests
{
    public class Probe
    {
        public double Speed { get; set; }
        public ChannelState State { get; set; }
    }

    [Collection("TcpServer")]
    public class TcpServerTests : IDisposable
    {
        private readonly int port = Loopback.FreePort();
        private readonly string dataDir = Path.Combine(Path.GetTempPath(), "TcpServerTests" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Speed starts at 1, which is the first value the monitor test expects pushed.
        /// </summary>
        private readonly Probe probe = new Probe { Speed = 1 };
        private readonly Server server;

        public TcpServerTests()
        {
            // The server takes its port from its parameter file.
            Directory.CreateDirectory(dataDir);
            PresistenceService.DataDir = dataDir;
            File.WriteAllText(Path.Combine(dataDir, "TcpServer_TcpServer.xml"),
                $"<Parameters><Param name=\"Enable\">True</Param><Param name=\"ServerPort\">{port}</Param></Parameters>");
            Phoenix.SetObject("G.TcpProbe", probe);
            server = new Server();
            server.Start = true;
        }

        [Fact]
        public void RemoteCncSetsAGPathOnTheServerAndReadsItBack()
        {
            var cnc = new Cnc("127.0.0.1", port);
            Assert.True(cnc.StartConnect());
            string msg = string.Empty;
            Assert.True(cnc.SetPhoenixG("#TcpProbe.Speed=2.5", ref msg));
            // A successful set is acknowledged with 1.
            Assert.Equal("1", msg);
            Assert.Equal(2.5, probe.Speed);
            Assert.True(cnc.GetPhoenixG("#TcpProbe.Speed", ref msg));
            Assert.Equal("2.5", msg);
            // A parameter without "=" is refused with 0.
            Assert.True(cnc.SetPhoenixG("#TcpProbe.Speed", ref msg));
            Assert.Equal("0", msg);
            cnc.CloseConnect();
        }

        [Fact]
        public void TheChannelsStateIsSentUnderItsOwnName()
        {
            var cnc = new Cnc("127.0.0.1", port);
            Assert.True(cnc.StartConnect());
            string msg = string.Empty;
            foreach (var name in new[] { "Idle", "Running", "Paused", "Estopped" })
            {
                probe.State = (ChannelState)Enum.Parse(typeof(ChannelState), name);
                // The full Phoenix.G path reaches the same probe as the #TcpProbe form.
                Assert.True(cnc.GetPhoenixG("Phoenix.G.TcpProbe.State", ref msg));
                Assert.Equal(name, msg);
            }
            cnc.CloseConnect();
        }

        private static string Exchange(StreamReader reader, NetworkStream stream, string command)
        {
            // Every command sent through here carries request number 7, so each reply shows QN=7.
            byte[] bytes = Encoding.Default.GetBytes(CCommand.AddPacket(command, "7"));
            stream.Write(bytes, 0, bytes.Length);
            return reader.ReadLine();
        }

        [Fact]
        public void ConfiguredCommandsRunBeforeBuiltInOnesAndUnknownOnesGetNoReply()
        {
            // Command 50001 assigns Speed, and its parameter replaces the 0 in the expression.
            Server.svr.Commands.Add(new CommandViewModel { Code = "50001", OpType = "1", Expression = "#TcpProbe.Speed=0" });
            using (var raw = new TcpClient("127.0.0.1", port))
            {
                var stream = raw.GetStream();
                var reader = new StreamReader(stream, Encoding.Default);
                // The unknown command is sent without waiting for an answer. If it were answered,
                // the next ReadLine would get that answer instead of the 50001 reply.
                byte[] unknown = Encoding.Default.GetBytes(CCommand.AddPacket("CN=99999;CP=&&x&&"));
                stream.Write(unknown, 0, unknown.Length);
                // The configured command puts its parameter in place of the expression's value.
                Assert.Equal("##;QN=7;CN=50001;CP=&&1&&", Exchange(reader, stream, "CN=50001;CP=&&7.5&&"));
                Assert.Equal(7.5, probe.Speed);
                Assert.Equal("##;QN=7;CN=20001;CP=&&7.5&&", Exchange(reader, stream, "CN=20001;CP=&&#TcpProbe.Speed&&"));
            }
        }

        [Fact]
        public void MonitoredValuesArePushedToClientsWhenTheyChange()
        {
            Server.svr.MonitorCommands.Add(new CommandViewModel { Code = "40001", Expression = "#TcpProbe.Speed" });
            using (var raw = new TcpClient("127.0.0.1", port))
            {
                var reader = new StreamReader(raw.GetStream(), Encoding.Default);
                // The push needs a connected session to send to.
                Assert.True(Loopback.WaitFor(() => Server.svr.SessionCount == 1));
                server.ReadMonitor();
                Assert.EndsWith(";CN=40001;CP=&&1&&", reader.ReadLine());
                // With no change, this call pushes nothing. The next line read is therefore the
                // one carrying 3.
                server.ReadMonitor();
                probe.Speed = 3;
                server.ReadMonitor();
                Assert.EndsWith(";CN=40001;CP=&&3&&", reader.ReadLine());
            }
        }

        public void Dispose()
        {
            server.Stop = true;
            Directory.Delete(dataDir, true);
        }
    }
}
