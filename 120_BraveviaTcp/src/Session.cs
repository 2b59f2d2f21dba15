using System;
using System.Net.Sockets;

namespace Bravevia.Tcp
{
    public delegate void NetEvent(object sender, NetEventArgs e);

    public class NetEventArgs : EventArgs
    {
        public Session Client { get; }

        public NetEventArgs(Session client)
        {
            Client = client;
        }
    }

    /// <summary>One connection: its socket, the datagram just received, and how it ended.</summary>
    public class Session
    {
        public enum ExitType
        {
            NormalExit,
            ExceptionExit,
            Exception = ExceptionExit,
        }

        private readonly string remote;
        private volatile bool closing;

        public int ID { get; }
        public Socket ClientSocket { get; }
        public string Datagram { get; set; } = string.Empty;
        public ExitType TypeOfExit { get; set; }

        public Session(int id, Socket socket)
        {
            ID = id;
            ClientSocket = socket;
            remote = socket.RemoteEndPoint?.ToString();
        }

        /// <summary>Closes the connection from this side; the session then ends as a normal exit.</summary>
        public void Close()
        {
            closing = true;
            try
            {
                ClientSocket.Shutdown(SocketShutdown.Both);
            }
            catch (Exception)
            {
            }
            ClientSocket.Close();
        }

        public override string ToString()
        {
            return $"Session {ID} ({remote})";
        }

        /// <summary>
        /// Receives until the connection ends, handing each resolved datagram (or, without a
        /// resolver, each received piece) to onDatagram. A reset or error by the peer is an
        /// exception exit, an orderly close or Close() a normal one.
        /// </summary>
        internal void Receive(Coder coder, Func<DatagramResolver> resolver, Action<Session> onDatagram)
        {
            var buffer = new byte[8192];
            var decoder = coder.Encoding.GetDecoder();
            var chars = new char[coder.Encoding.GetMaxCharCount(buffer.Length)];
            string pending = string.Empty;
            TypeOfExit = ExitType.NormalExit;
            try
            {
                int count;
                while ((count = ClientSocket.Receive(buffer)) > 0)
                {
                    pending += new string(chars, 0, decoder.GetChars(buffer, 0, count, chars, 0));
                    var res = resolver();
                    string[] datagrams = res == null ? new[] { pending } : res.Resolve(ref pending);
                    if (res == null)
                        pending = string.Empty;
                    foreach (var datagram in datagrams)
                    {
                        Datagram = datagram;
                        try
                        {
                            onDatagram(this);
                        }
                        catch (Exception ex)
                        {
                            CLogHelper.InsTance.WriteLog(ID + " datagram handling failed: " + ex.Message, "Error");
                        }
                    }
                }
            }
            catch (Exception)
            {
                if (!closing)
                    TypeOfExit = ExitType.ExceptionExit;
            }
            ClientSocket.Close();
        }
    }
}
