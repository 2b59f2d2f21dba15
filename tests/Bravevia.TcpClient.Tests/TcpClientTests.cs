/*
 * Tests the link client against a loopback listener (relay) that plays the link server. xUnit
 * builds a new instance for every test. Each gets a free port, a temporary data directory set as
 * PresistenceService.DataDir, and a LinkProbe and LinkState registered as G.LinkProbe and
 * G.Labeler. Client writes the parameter file and only then constructs the client. AcceptClient
 * collects its newline-ended frames on a background thread, Send answers with packets built by
 * CCommand.AddPacket, and Received polls the collected frames. Dispose disconnects the client,
 * stops the relay and deletes the directory.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Bravevia.Phoenix.Framework;
using Bravevia.Tcp;
using Xunit;
using LinkClient = Bravevia.TcpClient.TcpClient;

namespace Communication.Tests
{
    /// <summary>
    /// These values are read and written through G paths. Speed starts at 1.5, which is why the
    /// first upload after linking carries 1.5.
    /// </summary>
    public class LinkProbe
    {
        public double Speed { get; set; } = 1.5;
        public int Count { get; set; }
        public int Trigger { get; set; }
        public int Mode { get; set; }
        public int Total { get; set; }
    }

    /// <summary>
    /// The client sets IsConnected once the server reports Labeler as linked, and clears it when
    /// Labeler links anew.
    /// </summary>
    public class LinkState
    {
        public bool IsConnected { get; set; }
    }

    public class TcpClientTests : IDisposable
    {
        private readonly TcpListener relay = new TcpListener(IPAddress.Loopback, Loopback.FreePort());
        /// <summary>
        /// It is filled by the reader thread and searched by the test thread, hence the concurrent
        /// queue.
        /// </summary>
        private readonly ConcurrentQueue<string> frames = new ConcurrentQueue<string>();
        private readonly LinkProbe probe = new LinkProbe();
        private readonly LinkState labeler = new LinkState();
        private readonly string dataDir = Path.Combine(Path.GetTempPath(), "TcpClientTests" + Guid.NewGuid().ToString("N"));
        private LinkClient client;
        private Socket peer;

        public TcpClientTests()
        {
            Directory.CreateDirectory(dataDir);
            // The client's parameter file is written into this directory, so DataDir must point
            // here before any client is built.
            PresistenceService.DataDir = dataDir;
            Phoenix.SetObject("G.LinkProbe", probe);
            Phoenix.SetObject("G.Labeler", labeler);
            relay.Start();
        }

        private int RelayPort => ((IPEndPoint)relay.LocalEndpoint).Port;

        /// <summary>The client as the program makes it: server address, port and cycles from its parameter file.</summary>
        private LinkClient Client(string parameters = "")
        {
            File.WriteAllText(Path.Combine(dataDir, "TcpClient_TcpClient.xml"),
                $"<Parameters><Param name=\"ServerIP\">127.0.0.1</Param><Param name=\"ServerPort\">{RelayPort}</Param>{parameters}</Parameters>");
            // The client is kept in a field so that Dispose can disconnect it even when an
            // assertion fails.
            return client = new LinkClient();
        }

        /// <summary>The link server's side: takes the client's connection and collects its frames.</summary>
        private void AcceptClient()
        {
            // AcceptSocket blocks until the client dials, so ConnectServer has to be set before
            // this call.
            peer = relay.AcceptSocket();
            new Thread(() =>
            {
                // ReadLine returns null when the peer closes the connection. An IOException from a
                // closed socket just ends the thread.
                var reader = new StreamReader(new NetworkStream(peer), Encoding.Default);
                try
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                        frames.Enqueue(line);
                }
                catch (IOException) { }
            }) { IsBackground = true }.Start();
        }

        private void Send(string command)
        {
            peer.Send(Encoding.Default.GetBytes(CCommand.AddPacket(command)));
        }

        private bool Received(string part)
        {
            // Frames are never dequeued, so a match can come from any frame received so far, not
            // only from new ones.
            return Loopback.WaitFor(() => frames.Any(f => f.Contains(part)));
        }

        /// <summary>Links the client; the server tells it that the machine it uploads to (Labeler) is linked too.</summary>
        private void Link()
        {
            // The link handshake runs in this order: the client sends Connect and then asks
            // whether Labeler is linked. The server answers Labeler=1, and the client then uploads
            // Speed (1.5, Double) to Labeler.
            Client().ConnectServer = true;
            AcceptClient();
            Assert.True(Received("CN=Connect;MN=Cutter;"));
            Assert.True(Received("CN=QueryRemoteConnect;MN=Cutter;CP=&&Labeler&&"));
            Send("CN=QueryRemoteConnect;MN=Server;CP=&&Labeler=1&&");
            Assert.True(Received("CN=UpLoadRealTimeData;MN=Cutter;CP=&&Labeler*Cutter.Speed*1.5*Double&&"));
            Assert.True(labeler.IsConnected);
        }

        [Fact]
        public void LinkedGPathsGoBothWaysAndAreResetWhenTheLinkBreaks()
        {
            Link();
            // Changing a probe value must produce a new upload carrying it.
            probe.Speed = 4;
            Assert.True(Received("Cutter.Speed*4*Double"));

            // The server pushes Labeler's Count of 5 into the Cutter's G path.
            Send("CN=UpLoadRealTimeData;MN=Labeler;CP=&&Cutter*Labeler.Count*5*Int&&");
            Assert.True(Loopback.WaitFor(() => probe.Count == 5));

            // A broken link resets what the remote machine had set (CloseReset).
            relay.Stop();
            peer.Close();
            Assert.True(Loopback.WaitFor(() => probe.Count == 0));
            Assert.False(client.IsConnected);
        }

        [Fact]
        public void LinkModesDecideWhenReceivedValuesAreReset()
        {
            Link();
            // Four values are set from Labeler. The assertions below show when each one resets:
            // Trigger after the next upload, Mode and Count when Labeler links anew, and Total
            // never.
            foreach (var value in new[] { "Trigger*1", "Mode*2", "Total*3", "Count*4" })
                Send("CN=UpLoadRealTimeData;MN=Labeler;CP=&&Cutter*Labeler." + value + "*Int&&");
            Assert.True(Loopback.WaitFor(() => probe.Trigger == 1 && probe.Mode == 2 && probe.Total == 3 && probe.Count == 4));

            // A SelfReset value lasts until the client's next upload.
            probe.Speed = 7;
            Assert.True(Received("Cutter.Speed*7*Double"));
            Assert.True(Loopback.WaitFor(() => probe.Trigger == 0));

            // The remote machine linking anew resets its GetData and CloseReset values; a plain SET value stays.
            Send("CN=Connect;MN=Server;CP=&&Labeler&&");
            Assert.True(Loopback.WaitFor(() => probe.Mode == 0 && probe.Count == 0));
            Assert.Equal(3, probe.Total);
            Assert.False(labeler.IsConnected);
        }

        [Fact]
        public void ARemoteCommandGivesTheServersAnswerAndTheErrorLogItsText()
        {
            Link();
            // WaitSleepTime is static and shared, so it is raised for the remote calls and
            // restored in finally.
            int wait = TcpVar.WaitSleepTime;
            TcpVar.WaitSleepTime = 2000;
            try
            {
                // The answering thread waits for the 20002 request and replies with "1.5;0", the
                // Speed and Count values.
                new Thread(() => { if (Received("##20002;")) Send("CN=20002;CP=&&1.5;0&&"); }) { IsBackground = true }.Start();
                string msg = string.Empty;
                // The paths are separated by "|", and the answer's values come back joined with
                // ";".
                Assert.True(client.GetMultiPhoenixG("#LinkProbe.Speed|#LinkProbe.Count", ref msg));
                Assert.Equal("1.5;0", msg);

                new Thread(() => { if (Received("##20015;")) Send("CN=20015;CP=&&Servo alarm;Door open&&"); }) { IsBackground = true }.Start();
                string errorLog = string.Empty;
                Assert.True(client.GetMelroRixErrorLog(ref errorLog, ref msg));
                Assert.Equal("Servo alarm;Door open", errorLog);
            }
            finally
            {
                TcpVar.WaitSleepTime = wait;
            }
        }

        [Fact]
        public void AMissingServerRefusesCommandsAndASilentOneIsDialledAgain()
        {
            // With the relay stopped, Connect must fail, and any command reports "connect fail" in
            // msg.
            relay.Stop();
            // CommunicationCycle is 100 and CheckConnectCycle is 5.
            Client("<Param name=\"CommunicationCycle\">100</Param><Param name=\"CheckConnectCycle\">5</Param>");
            Assert.False(client.Connect());
            string msg = string.Empty;
            Assert.False(client.GetPhoenixG("#LinkProbe.Speed", ref msg));
            Assert.Equal("connect fail", msg);

            // A server that answers nothing for CheckConnectCycle cycles is dropped, and the client dials again.
            relay.Start();
            client.ConnectServer = true;
            // The first connection is accepted but never answered. A second accept within 5 s
            // shows that the client dropped it and dialled again.
            using (var first = relay.AcceptSocket())
            {
                var second = relay.AcceptSocketAsync();
                Assert.True(second.Wait(5000));
                second.Result.Close();
            }
        }

        [Fact]
        public void CustomClientHandsWhatItReceivesToItsLuaTarget()
        {
            var lua = TestHost.Instance.Lua;
            // The custom client's file enables it, points it at the relay and names OnLink as its
            // RecvTarget.
            File.WriteAllText(Path.Combine(dataDir, "CustomTcpClient_CustomTcpClient.xml"),
                $"<Parameters><Param name=\"Enable\">True</Param><Param name=\"ServerIP\">127.0.0.1</Param><Param name=\"ServerPort\">{RelayPort}</Param><Param name=\"RecvTarget\">OnLink</Param></Parameters>");
            // OnLink appends each text it receives plus "|" to the Lua global Received. The script
            // creates the client, registers it as G.CustomTcpClient and connects it because Enable
            // is true.
            lua.DoString(@"Received = '' function OnLink(text) Received = Received .. text .. '|' end
                luanet.load_assembly(""Bravevia.TcpClient"")
                local client = luanet.import_type(""Bravevia.TcpClient.CustomTcpClient"")(""CustomTcpClient"")
                CLR.Phoenix.AddPhoenix(""G.CustomTcpClient"", client)
                if client.Enable then client.ConnectServer = true end");
            var custom = (Bravevia.TcpClient.CustomTcpClient)Phoenix.GetObject("#CustomTcpClient");
            try
            {
                peer = relay.AcceptSocket();
                peer.Send(Encoding.Default.GetBytes("label 42"));
                // The connection event text arrives before the received data, so the exact order
                // is checked.
                Assert.True(Loopback.WaitFor(() => (string)lua["Received"] == "WH_ConnectedServer|label 42|"));
                // Setting SendMsg sends its raw text: exactly three bytes, with no framing.
                custom.SendMsg = "ack";
                var answer = new byte[3];
                Assert.Equal(3, peer.Receive(answer));
                Assert.Equal("ack", Encoding.Default.GetString(answer));
                peer.Close();
                // Closing the server side must hand WH_DisconnectServer to the Lua target.
                Assert.True(Loopback.WaitFor(() => ((string)lua["Received"]).Contains("|WH_DisconnectServer|")));
            }
            finally
            {
                // The custom client is disconnected here because Dispose only handles the link
                // client.
                custom.DisconnectServer = true;
            }
        }

        public void Dispose()
        {
            // client is null in tests that never call Client.
            if (client != null)
                client.DisconnectServer = true;
            relay.Stop();
            peer?.Close();
            Directory.Delete(dataDir, true);
        }
    }
}
