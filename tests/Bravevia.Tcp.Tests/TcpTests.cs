/*
 * Starts a TcpSvr on a fresh loopback port for each test. The server cuts incoming data at the
 * command end tag and answers each request in the remote-control reply form. The tests cover
 * RemoteCNC losing and regaining its connection, frames split across writes, the session exit
 * caused by a peer reset, and the communication log. Dispose stops the server after each test.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Bravevia.RemoteCNC;
using Bravevia.Tcp;
using Xunit;

namespace Communication.Tests
{
    public class TcpTests : IDisposable
    {
        private readonly int port = Loopback.FreePort();
        private readonly TcpSvr svr;
        /// <summary>
        /// These queues are filled by the server's event handlers and read by the test thread.
        /// </summary>
        private readonly ConcurrentQueue<string> received = new ConcurrentQueue<string>();
        private readonly ConcurrentQueue<Session.ExitType> closed = new ConcurrentQueue<Session.ExitType>();

        public TcpTests()
        {
            svr = new TcpSvr(IPAddress.Loopback, port, 2, new Coder(Coder.EncodingMothord.Default), "D:\\");
            // The resolver hands RecvData one whole datagram per end tag, however the bytes
            // arrived; the split-frame test depends on this.
            svr.Resovlver = new DatagramResolver(TcpVar.CommandEndTag);
            svr.ClientClose += (s, e) => closed.Enqueue(e.Client.TypeOfExit);
            // Answers as the remote-control server does: the same command number and request number, the value in CP.
            svr.RecvData += (s, e) =>
            {
                received.Enqueue(e.Client.Datagram);
                // For ##;QN=1;CN=20001;CP=&&a&&, the fields are ##, QN=1, CN=20001 and CP=&&a&&.
                // The reply keeps CN=20001, takes 1 from QN after dropping QN=, and takes a from
                // CP after dropping CP=&& and cutting at the next &.
                var fields = e.Client.Datagram.Split(new[] { TcpVar.CommandMidTag }, StringSplitOptions.None);
                // A frame with fewer than four fields gets no reply.
                if (fields.Length > 3)
                    svr.SendText(e.Client, CCommand.AddPacket(fields[2] + ";CP=&&value of " + fields[3].Substring(5).Split('&')[0] + "&&", fields[1].Substring(3)));
            };
            svr.Start();
        }

        [Fact]
        public void BrokenConnectionIsReportedAndAutoConnectRestoresIt()
        {
            var cnc = new RemoteCNC("127.0.0.1", port);
            Assert.True(cnc.StartConnect());
            // Stopping the server drops the client's connection.
            svr.Stop();
            Assert.True(Loopback.WaitFor(() => !cnc.IsConnected));
            string msg = string.Empty;
            // While disconnected, a set returns false instead of throwing.
            Assert.False(cnc.SetPhoenixG("Phoenix.G.X=1", ref msg));

            // Auto-connect is switched on before the server restarts, so the client reconnects by
            // itself.
            cnc.IsAutoConnect = true;
            svr.Start();
            Assert.True(Loopback.WaitFor(() => cnc.IsConnected));
            Assert.True(cnc.SetPhoenixG("Phoenix.G.X=1", ref msg));
            // Auto-connect is turned off before closing, so the client is left closed.
            cnc.IsAutoConnect = false;
            cnc.CloseConnect();
        }

        [Fact]
        public void FramesAreCutAtTheEndTagWhateverTheSegments()
        {
            using (var raw = new TcpClient("127.0.0.1", port))
            {
                var s = raw.GetStream();
                // The first write carries one full frame plus the start of a second one, and the
                // second write completes it. The pause between them makes the two writes likely to
                // arrive separately.
                byte[] part1 = Encoding.Default.GetBytes("##;QN=1;CN=20001;CP=&&a&&\r\n##;QN=2;CN=20");
                byte[] part2 = Encoding.Default.GetBytes("001;CP=&&b&&\r\n");
                s.Write(part1, 0, part1.Length);
                Thread.Sleep(100);
                s.Write(part2, 0, part2.Length);
                Assert.True(Loopback.WaitFor(() => received.Count == 2));
                // Each frame keeps its end tag.
                Assert.Equal(new[] { "##;QN=1;CN=20001;CP=&&a&&\r\n", "##;QN=2;CN=20001;CP=&&b&&\r\n" }, received.ToArray());
                var reader = new StreamReader(s, Encoding.Default);
                // Replies arrive in request order with the request number echoed; ReadLine drops
                // the line ending.
                Assert.Equal("##;QN=1;CN=20001;CP=&&value of a&&", reader.ReadLine());
                Assert.Equal("##;QN=2;CN=20001;CP=&&value of b&&", reader.ReadLine());
                // A reset by the peer ends the session as an exception exit.
                raw.Client.LingerState = new LingerOption(true, 0);
                raw.Client.Close();
            }
            Assert.True(Loopback.WaitFor(() => closed.Count == 1));
            Assert.Equal(Session.ExitType.ExceptionExit, closed.Single());
            // The ended session has been removed from the server.
            Assert.Equal(0, svr.SessionCount);
        }

        [Fact]
        public void TheCommunicationLogKeepsEntriesUntilCleared()
        {
            var log = CLogHelper.InsTance;
            // Logging to storage is on only for this test, and the finally block turns it off
            // again.
            log.SaveLog = true;
            try
            {
                log.WriteLog("first entry");
                log.WriteLog("second entry", "Error");
                var helper = new LogDataHelper(0);
                var rows = helper.Load(null, DateTime.Now.AddDays(-1), DateTime.Now.AddDays(1));
                Assert.Contains(rows, r => r.Text == "second entry" && r.Flag == "Error");
                // Clearing up to tomorrow removes the two entries just written and any older ones,
                // so at least 2 are deleted.
                Assert.True(helper.ClearData(DateTime.Now.AddDays(1)) >= 2);
                Assert.Equal(0, helper.GetDbCount());
            }
            finally
            {
                log.SaveLog = false;
            }
        }

        public void Dispose()
        {
            // The first test starts the server again itself after stopping it, so stopping here
            // covers every path.
            svr.Stop();
        }
    }
}
