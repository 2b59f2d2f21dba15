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
    public class LinkProbe
    {
        public double Speed { get; set; } = 1.5;
        public int Count { get; set; }
    }

    public class LinkState
    {
        public bool IsConnected { get; set; }
    }

    public class TcpClientTests : IDisposable
    {
        private readonly TcpListener relay = new TcpListener(IPAddress.Loopback, Loopback.FreePort());
        private readonly ConcurrentQueue<string> frames = new ConcurrentQueue<string>();
        private readonly LinkProbe probe = new LinkProbe();
        private readonly string dataDir = Path.Combine(Path.GetTempPath(), "TcpClientTests" + Guid.NewGuid().ToString("N"));
        private Socket peer;

        public TcpClientTests()
        {
            Directory.CreateDirectory(dataDir);
            PresistenceService.DataDir = dataDir;
            Phoenix.SetObject("G.LinkProbe", probe);
            Phoenix.SetObject("G.Labeler", new LinkState());
            relay.Start();
        }

        /// <summary>The link server's side: takes the client's connection and collects its frames.</summary>
        private void AcceptClient()
        {
            peer = relay.AcceptSocket();
            new Thread(() =>
            {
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
            return Loopback.WaitFor(() => frames.Any(f => f.Contains(part)));
        }

        [Fact]
        public void LinkedGPathsGoBothWaysAndAreResetWhenTheLinkBreaks()
        {
            var client = new LinkClient("127.0.0.1", ((IPEndPoint)relay.LocalEndpoint).Port);
            client.ConnectServer = true;
            AcceptClient();
            Assert.True(Received("CN=Connect;MN=Cutter;"));
            // The client asks whether the machine it uploads to is linked; the server says it is.
            Assert.True(Received("CN=QueryRemoteConnect;MN=Cutter;CP=&&Labeler&&"));
            Send("CN=QueryRemoteConnect;MN=Server;CP=&&Labeler=1&&");
            Assert.True(Received("CN=UpLoadRealTimeData;MN=Cutter;CP=&&Labeler*Cutter.Speed*1.5*Double&&"));
            probe.Speed = 4;
            Assert.True(Received("Cutter.Speed*4*Double"));

            Send("CN=UpLoadRealTimeData;MN=Labeler;CP=&&Cutter*Labeler.Count*5*Int&&");
            Assert.True(Loopback.WaitFor(() => probe.Count == 5));

            // A broken link resets what the remote machine had set (CloseReset).
            relay.Stop();
            peer.Close();
            Assert.True(Loopback.WaitFor(() => probe.Count == 0));
            Assert.False(client.IsConnected);
            client.DisconnectServer = true;
        }

        public void Dispose()
        {
            relay.Stop();
            peer?.Close();
            Directory.Delete(dataDir, true);
        }
    }
}
