/*
 * Starts TcpServer_HY with its port taken from a parameter file in a fresh temporary data
 * directory, and publishes a LinkProbe as G.LinkProbe. The test checks that a Read on the server
 * sends a request line to the connected client and that the client's answer sets the probe through
 * the address mapping. Dispose stops and disposes the server and deletes the directory.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Bravevia.Phoenix.Framework;
using Bravevia.TcpServer;
using Xunit;

namespace Communication.Tests
{
    public class LinkProbe
    {
        public int Count { get; set; }
    }

    // TcpServer keeps its socket server in a static field, so the server tests run one at a time.
    [Collection("TcpServer")]
    public class TcpServerHyTests : IDisposable
    {
        private readonly int port = Loopback.FreePort();
        private readonly string dataDir = Path.Combine(Path.GetTempPath(), "TcpServerHyTests" + Guid.NewGuid().ToString("N"));
        private readonly LinkProbe probe = new LinkProbe();
        private readonly TcpServer_HY server;

        public TcpServerHyTests()
        {
            Directory.CreateDirectory(dataDir);
            // The data directory must be set and the parameter file written before the server is
            // created and started, since the server reads its port from that file.
            PresistenceService.DataDir = dataDir;
            File.WriteAllText(Path.Combine(dataDir, "TcpServer_HY_TcpServer.xml"), $"<Parameters><Param name=\"ServerPort\">{port}</Param></Parameters>");
            Phoenix.SetObject("G.LinkProbe", probe);
            server = new TcpServer_HY { Time = 5, Frequency = 400 };
            server.Start = true;
        }

        [Fact]
        public void ReadAsksTheClientAndItsAnswerSetsTheMappedGPath()
        {
            using (var raw = new TcpClient("127.0.0.1", port))
            {
                var stream = raw.GetStream();
                var reader = new StreamReader(stream, Encoding.Default);
                Assert.True(Loopback.WaitFor(() => server.ClientConnection));
                // Setting Read waits for the client's answer, so it runs on a task while the test
                // plays the client.
                var read = Task.Run(() => server.Read = "Count");
                // DataLenght=5 is the length of Count.
                Assert.Equal("##;Read;DataLenght=5;Count;", reader.ReadLine());
                // The answer names the address as TcpClientConfig.cfg maps it (Count -> LinkProbe.Count).
                byte[] answer = Encoding.Default.GetBytes("##;Read;DataLenght=7;Count=9;\r\n");
                stream.Write(answer, 0, answer.Length);
                read.Wait();
                Assert.True(server.Result);
                // The value reaches the probe after the Read returns, so the test waits for it.
                Assert.True(Loopback.WaitFor(() => probe.Count == 9));
            }
            // Closing the client socket clears the server's connection flag.
            Assert.True(Loopback.WaitFor(() => !server.ClientConnection));
        }

        public void Dispose()
        {
            server.Stop = true;
            server.Dispose();
            Directory.Delete(dataDir, true);
        }
    }
}
