/*
 * Accepts TCP connections on one local endpoint and passes each accepted client, wrapped in a
 * ReplySocket, to the SocketListening callback. Listen starts the listener and posts the first
 * asynchronous accept. Each accept callback posts the next accept before it runs the handler, so
 * the server keeps accepting while a handler is busy reading its client. IsActived is the flag
 * shared by Close and the callback: Close clears it before stopping the listener, so the callback
 * that then fires returns without ending the accept. Dispose closes the listener and every client
 * held in Clients.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

namespace Bravevia.Phoenix.Plc
{
    public class ConnectSocket : IDisposable
    {
        //
        // 概要:
        //     TCP服务器
        private TcpListener server;

        //
        // 概要:
        //     是否已启动Tcp服务(用以区分强制释放Socket异常)
        internal bool IsActived { get; set; }

        //
        // 概要:
        //     客户端列表(唯一Guid)
        internal Dictionary<string, ReplySocket> Clients { get; } = new Dictionary<string, ReplySocket>();

        internal const string DEFAULT_GUID = "Default";

        public ConnectSocket(string localIP, int port)
        {
            try
            {
                // IPAddress.Parse throws on a malformed address. The catch then logs the error and
                // leaves server null, so a later Listen ends in its own catch and Close skips the
                // listener.
                IPEndPoint localEndPoint = new IPEndPoint(IPAddress.Parse(localIP), port);

                server = new TcpListener(localEndPoint);
            }
            catch (Exception se)
            {
                PLC.Error(string.Format("{0}, Details:{1}", Properties.Resources.R_PlcCreateSocketFailed, PLC.GetExceptionMessage(se)), PLC.GetExceptionStackSource(se));
            }
        }

        //
        // 概要:
        //     启动Tcp服务
        public void Listen(int maxConnection)
        {
            try
            {
                // Set before Start so that an accept completing at once already sees the server as
                // active. The catch resets it if Start or BeginAcceptTcpClient throws.
                IsActived = true;

                // The argument is the listener backlog, the queue of pending connections not yet
                // accepted.
                server.Start(maxConnection);

                server.BeginAcceptTcpClient(new AsyncCallback(BeginAccept_CallBack), server);
            }
            catch (Exception se)
            {
                IsActived = false;

                PLC.Error(string.Format("{0}, Details:{1}", Properties.Resources.R_PlcSocketLitsenException, PLC.GetExceptionMessage(se)), PLC.GetExceptionStackSource(se));
            }
        }

        //
        // 概要:
        //     监听请求链接回调(监听前先获取客户端链接，然后重新监听)
        public void BeginAccept_CallBack(IAsyncResult iar)
        {
            try
            {
                //避免强制释放Socket引发异常
                if (IsActived)
                {
                    var tcp_Listener = (TcpListener)iar.AsyncState;

                    TcpClient clientSocket = tcp_Listener.EndAcceptTcpClient(iar);

                    // The next accept is posted before the ReplySocket is built because the
                    // PLCServer handlers call ReceiveData. That call holds this callback thread
                    // until the client disconnects, or on the transfer port until one frame has
                    // been read.
                    tcp_Listener.BeginAcceptTcpClient(new AsyncCallback(BeginAccept_CallBack), tcp_Listener);

                    var client = new ReplySocket(clientSocket);

                    if (SocketListening != null)
                    {
                        SocketListening(client);
                    }
                }
            }
            catch (Exception de)
            {
                // An exception anywhere here clears IsActived, so an accept already pending will
                // find the flag false and stop without posting another.
                IsActived = false;

                PLC.Error(string.Format("{0}, Details:{1}", Properties.Resources.R_PlcSocketAcceptCallBackException, PLC.GetExceptionMessage(de)), PLC.GetExceptionStackSource(de));
            }
        }

        //
        // 概要:
        //     新链接进入
        public void AddClient(ReplySocket rSocket)
        {
            // Clients is keyed by ReplySocket.Guid. A second client with a key already present is
            // not added, and the first one is kept.
            if (!Clients.ContainsKey(rSocket.Guid))
            {
                Clients.Add(rSocket.Guid, rSocket);
            }
        }

        //
        // 概要:
        //     已退出链接
        public void RemoveClient(ReplySocket rSocket)
        {
            Clients.Remove(rSocket.Guid);
        }

        //
        // 概要:
        //     关闭Socket服务
        public void Close()
        {
            if (server != null)
            {
                IsActived = false;

                server.Stop();

                server.Server.Close();

                server.Server.Dispose();
            }
        }

        //
        // 概要:
        //     Socket刷新
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            if (disposed)
            {
                return;
            }

            try
            {
                Close();

                lock (Clients)
                {
                    foreach (ReplySocket tmpClient in Clients.Values)
                    {
                        tmpClient.Close();

                    }
                    Clients.Clear();
                }

                // Disposal is recorded only if all of this completes. An exception is swallowed
                // and leaves disposed false, so a later Dispose runs again.
                disposed = true;
            }
            catch (Exception)
            {
            }
        }

        //
        // 概要:
        //     监听回调事件
        public Action<ReplySocket> SocketListening;

        //
        // 概要:
        //     是否销毁
        private bool disposed;
    }
}
