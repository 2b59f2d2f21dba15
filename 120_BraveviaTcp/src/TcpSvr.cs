/*
 * Accepts clients on one listening socket and serves each on its own background thread. The accept
 * thread numbers each connection and refuses it with ServerFull when maxClient sessions are open.
 * Otherwise it adds the session to the shared table and starts Serve. Serve raises ClientConn,
 * then blocks in Session.Receive raising RecvData for each datagram, then removes the session and
 * raises ClientClose. Stop closes the listener, which ends the accept loop, and then every open
 * session.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Bravevia.Tcp
{
    /// <summary>
    /// The TCP server: accepts up to maxClient sessions, raises ClientConn, RecvData (one per
    /// datagram), ClientClose and ServerFull, and sends text to a session.
    /// </summary>
    public class TcpSvr
    {
        private readonly IPAddress ip;
        private readonly int port;
        private readonly int maxClient;
        private readonly Coder coder;
        private readonly ConcurrentDictionary<int, Session> sessions = new ConcurrentDictionary<int, Session>();
        private Socket listener;
        private int lastId;

        public event NetEvent ClientConn;
        public event NetEvent ClientClose;
        public event NetEvent RecvData;
        public event NetEvent ServerFull;

        public DatagramResolver Resovlver { get; set; }
        public IDictionary<int, Session> SessionTable => sessions;
        public int SessionCount => sessions.Count;
        public bool IsRun { get; private set; }
        /// <summary>Commands answered as configured, looked up by their number before the built-in ones.</summary>
        public List<CommandViewModel> Commands { get; } = new List<CommandViewModel>();
        /// <summary>Commands whose value the server sends to every client when it changes.</summary>
        public List<CommandViewModel> MonitorCommands { get; } = new List<CommandViewModel>();

        /// <param name="path">Kept for the callers' signature; the log goes through CLogHelper.</param>
        public TcpSvr(IPAddress ip, int port, int maxClient, Coder coder, string path)
        {
            this.ip = ip;
            this.port = port;
            this.maxClient = maxClient;
            this.coder = coder;
        }

        public void Start()
        {
            if (IsRun)
                return;
            listener = new Socket(ip.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            listener.Bind(new IPEndPoint(ip, port));
            // maxClient also sets the backlog of pending connections; if Bind or Listen throws,
            // IsRun stays false and Start can be called again.
            listener.Listen(maxClient);
            IsRun = true;
            new Thread(Accept) { IsBackground = true, Name = "TcpSvr accept" }.Start(listener);
        }

        public void Stop()
        {
            if (!IsRun)
                return;
            IsRun = false;
            // Closing the listener makes the blocked Accept throw, which ends the accept thread.
            listener.Close();
            CloseAllClient();
        }

        public void CloseAllClient()
        {
            foreach (var session in sessions.Values)
                session.Close();
        }

        public void SendText(Session session, string text)
        {
            session.ClientSocket.Send(coder.Encoding.GetBytes(text));
        }

        private void Accept(object state)
        {
            var socket = (Socket)state;
            while (true)
            {
                Session session;
                try
                {
                    // Every accepted socket takes an id, refused ones too, so the ids in the table
                    // can have gaps.
                    session = new Session(Interlocked.Increment(ref lastId), socket.Accept());
                }
                catch (Exception)
                {
                    return;
                }
                // Only this thread adds sessions, so the count can only fall between this check
                // and the add. For example, with maxClient 2 and two sessions open, a third
                // connection gets ServerFull and is closed at once.
                if (sessions.Count >= maxClient)
                {
                    Raise(ServerFull, session);
                    session.Close();
                    continue;
                }
                // The session is added before its thread starts, so SessionCount already includes
                // it when ClientConn is raised.
                sessions[session.ID] = session;
                new Thread(() => Serve(session)) { IsBackground = true, Name = "TcpSvr " + session.ID }.Start();
            }
        }

        private void Serve(Session session)
        {
            Raise(ClientConn, session);
            session.Receive(coder, () => Resovlver, s => RecvData?.Invoke(this, new NetEventArgs(s)));
            // Removal comes before ClientClose, so handlers find the session already gone from
            // SessionTable, with TypeOfExit set by Receive.
            sessions.TryRemove(session.ID, out _);
            Raise(ClientClose, session);
        }

        private void Raise(NetEvent handler, Session session)
        {
            try
            {
                // A throwing handler is logged instead of ending the accept or session thread.
                handler?.Invoke(this, new NetEventArgs(session));
            }
            catch (Exception ex)
            {
                CLogHelper.InsTance.WriteLog(session.ID + " event handling failed: " + ex.Message, "Error");
            }
        }
    }
}
