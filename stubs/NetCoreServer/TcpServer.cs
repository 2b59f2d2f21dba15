// Stand-in for NetCoreServer's TcpServer/TcpSession (not served): the members the Lua debugger calls, on plain
// sockets. The server accepts clients on its endpoint and gives each a session (CreateSession); a session reads on
// its own thread and hands every block received to OnReceived; SendAsync writes the bytes to the client.
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace NetCoreServer
{
    public class TcpServer : IDisposable
    {
        private readonly ConcurrentDictionary<Guid, TcpSession> sessions = new ConcurrentDictionary<Guid, TcpSession>();
        private TcpListener listener;

        public TcpServer(IPAddress address, int port)
        {
            Endpoint = new IPEndPoint(address, port);
        }

        /// <summary>The endpoint listened on; after Start it holds the port actually bound (port 0 picks a free one).</summary>
        public IPEndPoint Endpoint { get; private set; }

        public bool IsStarted { get; private set; }

        public virtual bool Start()
        {
            if (IsStarted)
                return false;
            listener = new TcpListener(Endpoint);
            listener.Start();
            Endpoint = (IPEndPoint)listener.LocalEndpoint;
            IsStarted = true;
            new Thread(Accept) { IsBackground = true, Name = "TcpServer accept" }.Start();
            return true;
        }

        public virtual bool Stop()
        {
            if (!IsStarted)
                return false;
            IsStarted = false;
            listener.Stop();
            foreach (var session in sessions.Values)
                session.Disconnect();
            return true;
        }

        public TcpSession FindSession(Guid id)
        {
            TcpSession session;
            return sessions.TryGetValue(id, out session) ? session : null;
        }

        protected virtual TcpSession CreateSession()
        {
            return new TcpSession(this);
        }

        protected virtual void OnConnected(TcpSession session) { }

        protected virtual void OnDisconnected(TcpSession session) { }

        private void Accept()
        {
            while (IsStarted)
            {
                Socket socket;
                try
                {
                    socket = listener.AcceptSocket();
                }
                catch (Exception) when (!IsStarted)
                {
                    return;
                }
                catch (SocketException)
                {
                    continue;
                }
                TcpSession session = CreateSession();
                sessions[session.Id] = session;
                OnConnected(session);
                session.Connect(socket);
            }
        }

        internal void Disconnected(TcpSession session)
        {
            TcpSession removed;
            if (sessions.TryRemove(session.Id, out removed))
                OnDisconnected(session);
        }

        public void Dispose()
        {
            Stop();
        }
    }

    public class TcpSession : IDisposable
    {
        private readonly object sendLock = new object();
        private Socket socket;

        public TcpSession(TcpServer server)
        {
            Id = Guid.NewGuid();
            Server = server;
        }

        public Guid Id { get; private set; }

        public TcpServer Server { get; private set; }

        public bool IsConnected { get; private set; }

        internal void Connect(Socket client)
        {
            socket = client;
            IsConnected = true;
            OnConnected();
            new Thread(Receive) { IsBackground = true, Name = "TcpSession " + Id }.Start();
        }

        /// <summary>Writes the bytes to the client; false when the session is not connected or the write fails.</summary>
        public virtual bool SendAsync(byte[] buffer)
        {
            if (!IsConnected)
                return false;
            try
            {
                // This send is synchronous and blocks the caller until the socket takes the bytes.
                // NetCoreServer's SendAsync queues them and returns at once.
                lock (sendLock)
                    socket.Send(buffer);
                return true;
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
            {
                Disconnect();
                return false;
            }
        }

        public virtual bool Disconnect()
        {
            lock (sendLock)
            {
                if (!IsConnected)
                    return false;
                IsConnected = false;
            }
            try
            {
                socket.Shutdown(SocketShutdown.Both);
            }
            catch (SocketException)
            {
            }
            socket.Close();
            OnDisconnected();
            Server.Disconnected(this);
            return true;
        }

        protected virtual void OnConnected() { }

        protected virtual void OnDisconnected() { }

        protected virtual void OnReceived(byte[] buffer, long offset, long size) { }

        private void Receive()
        {
            var buffer = new byte[8192];
            while (IsConnected)
            {
                int size;
                try
                {
                    size = socket.Receive(buffer);
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
                {
                    size = 0;
                }
                if (size <= 0)
                {
                    Disconnect();
                    return;
                }
                OnReceived(buffer, 0, size);
            }
        }

        public void Dispose()
        {
            Disconnect();
        }
    }
}
