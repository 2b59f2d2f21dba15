/*
 * Runs one outgoing connection at a time. Connect starts a background thread that connects and
 * stores the Session, then raises ConnectedServer. The thread then blocks in Session.Receive,
 * raising ReceivedDatagram for each datagram until the link ends, and finally clears the session
 * and raises DisConnectedServer. The connecting flag and the session field together stop a second
 * Connect from starting a parallel thread.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Bravevia.Tcp
{
    /// <summary>
    /// The TCP client. Connect returns at once and connects in the background; ConnectedServer,
    /// ReceivedDatagram (one per datagram) and DisConnectedServer report what happens.
    /// </summary>
    public class TcpCli
    {
        private readonly Coder coder;
        private Session session;
        private int connecting;
        private int lastId;

        public event NetEvent ConnectedServer;
        public event NetEvent DisConnectedServer;
        public event NetEvent ReceivedDatagram;

        public DatagramResolver Resovlver { get; set; }
        public bool IsConnected => session != null;

        /// <param name="path">Kept for the callers' signature; the log goes through CLogHelper.</param>
        public TcpCli(Coder coder, string path)
        {
            this.coder = coder;
        }

        public void Connect(string ip, int port)
        {
            var address = IPAddress.Parse(ip);
            // The ip is parsed before this check, so a malformed address throws even when already
            // connected. The exchange lets only the caller that turns connecting from 0 to 1 start
            // a thread.
            if (IsConnected || Interlocked.Exchange(ref connecting, 1) == 1)
                return;
            new Thread(() => Run(address, port)) { IsBackground = true, Name = "TcpCli" }.Start();
        }

        public void Close()
        {
            // Taking and nulling the session in one step means repeated Close calls close it once;
            // the running thread still raises DisConnectedServer, as a normal exit.
            Interlocked.Exchange(ref session, null)?.Close();
        }

        public void SendText(string text)
        {
            // Read once, so a concurrent Close cannot null it between the check and the send.
            var current = session ?? throw new InvalidOperationException("Not connected.");
            current.ClientSocket.Send(coder.Encoding.GetBytes(text));
        }

        private void Run(IPAddress address, int port)
        {
            var socket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                socket.Connect(address, port);
            }
            catch (Exception ex)
            {
                socket.Close();
                Interlocked.Exchange(ref connecting, 0);
                CLogHelper.InsTance.WriteLog("Connect " + address + ":" + port + " failed: " + ex.Message, "Error");
                return;
            }
            var current = new Session(Interlocked.Increment(ref lastId), socket);
            session = current;
            // The session is stored before the flag is cleared, so IsConnected already blocks a
            // new Connect.
            Interlocked.Exchange(ref connecting, 0);
            Raise(ConnectedServer, current);
            current.Receive(coder, () => Resovlver, s => ReceivedDatagram?.Invoke(this, new NetEventArgs(s)));
            // Clears the field only if it still holds this session, so a session from a later
            // Connect is kept.
            Interlocked.CompareExchange(ref session, null, current);
            Raise(DisConnectedServer, current);
        }

        private void Raise(NetEvent handler, Session current)
        {
            try
            {
                handler?.Invoke(this, new NetEventArgs(current));
            }
            catch (Exception ex)
            {
                CLogHelper.InsTance.WriteLog(current.ID + " event handling failed: " + ex.Message, "Error");
            }
        }
    }
}
