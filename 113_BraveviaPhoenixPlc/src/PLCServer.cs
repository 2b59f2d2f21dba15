/*
 * Runs the PLC's local communication server. When enabled through EN it opens two ConnectSocket
 * listeners from Setting, one on ConnectPort for command and file clients and one on TransferPort
 * for the debugging transfer link, and then initiates the debugging, upload, download and command
 * managers. Accepted connections are wired to those managers by callbacks before their receive
 * loop starts. Disabling EN turns monitoring off first and then disposes both listeners together
 * with their clients, while Dispose also releases the DebuggingManager.
 */
using System;
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Plc.Tc6ToCSharp;

namespace Bravevia.Phoenix.Plc
{
    public class PLCServer : IDisposable
    {

        //
        // 概要:
        //     SocketServer<本地>
        internal ConnectSocket TransferSocket { get; private set; }


        //
        // 概要:
        //     调试管理器实例
        //
        // 返回结果:
        //     调试管理器实例
        public DebuggingManager DebuggingManager
        {
            get
            {
                return debug;
            }
        }

        //
        // 概要:
        //     上传管理器
        //
        // 返回结果:
        //     上传管理器
        internal UpLoadPLCFile UpLoadPLCFile
        {
            get
            {
                return upload;
            }
        }

        //
        // 概要:
        //     下载管理器
        //
        // 返回结果:
        //     下载管理器
        internal DownLoadPLCFile DownLoadPLCFile
        {
            get
            {
                return download;
            }
        }


        //
        // 概要:
        //     PLC服务器
        //
        // 参数:
        //   key:
        //     服务器唯一标识码
        public PLCServer(string key = "PLCServer")
        {
            try
            {
                Setting = new Setting("Setting");

                upload = new UpLoadPLCFile();

                download = new DownLoadPLCFile();

                commandManager = new CommandManager();

                debug = new DebuggingManager();

                // The server registers itself with PLC.AddObj under key. An exception in this
                // block is logged rather than thrown, which leaves the managers created after the
                // failing step null.
                PLC.AddObj(key, this);


            }
            catch (Exception ex)
            {
                PLC.Error(string.Format("{0}, Details:{1}", Properties.Resources.R_PlcSettingAnalysisFailed, PLC.GetExceptionMessage(ex)), PLC.GetExceptionStackSource(ex));
            }
        }


        //
        // 概要:
        //     其他设置(如显示的语言等)
        public Setting Setting
        {
            get;
            set;
           
        }

        //
        // 概要:
        //     SocketServer<本地>
        internal ConnectSocket ConnectSocket { get; private set; }

        //
        // 概要:
        //     是否启用服务(重启影响错误检查)
        public bool EN
        {
            get
            {
                return en;
            }
            set
            {
                // en is assigned only after Open or Close returns. It reads true even when Open
                // did nothing because Setting was invalid, but keeps its old value when Open or
                // Close throws.
                if (value)
                {
                    Open();
                }
                else
                {
                    Close();
                }
                en = value;
            }
        }

        //
        // 概要:
        //     开启PLC服务器
        private void Open()
        {
            if (isOpened)
            {
                return;
            }

            // An invalid Setting makes Open a silent no-op, with no exception and no log.
            if (Setting == null || !Setting.IsValid)
            {
                return;
            }

            try
            {
                //开启监听服务
                ConnectSocket = new ConnectSocket(Setting.IP, Setting.ConnectPort);
                ConnectSocket.SocketListening += ConnectSocket_OnListen;
                ConnectSocket.Listen(Setting.MaxConnection);

                //开启监听服务[本地传输服务]
                TransferSocket = new ConnectSocket(Setting.IP, Setting.TransferPort);
                TransferSocket.SocketListening += TransferSocket_OnListen;
                // The transfer listener requests a backlog of 1, so only one pending connection is
                // queued on that port.
                TransferSocket.Listen(1);

                debug.Initiate();

                upload.Initiate();

                download.Initiate();

                commandManager.Initiate();

                // isOpened and isClosed are set only after every step has succeeded. A failure is
                // rethrown wrapped in a server-initiation exception, and Open can then be tried
                // again.
                debug.isServerClose = false;

                isOpened = true;

                isClosed = false;
            }
            catch (Exception e)
            {
                throw new Exception(Properties.Resources.R_PlcServerInitiateFailed, e);
            }
        }

        //
        // 概要:
        //     关闭PLC服务器
        private void Close()
        {
            if (!isOpened)
            {
                return;
            }

            if (isClosed)
            {
                return;
            }

            //先关闭监视
            debug.isServerClose = true;
            // Monitoring is turned off while the sockets are still open, before they are disposed
            // below.
            debug.MonitorOFF(null);

            // With Setting null, Close returns here after stopping monitoring and leaves both
            // listeners and the open flag unchanged.
            if (Setting == null)
            {
                return;
            }

            try
            {
                if (ConnectSocket != null)
                {
                    // Handlers are detached before disposal so that an accept finishing during
                    // shutdown does not reach this server's handlers.
                    ConnectSocket.SocketListening -= ConnectSocket_OnListen;
                    ConnectSocket.Dispose();
                }

                if (TransferSocket != null)
                {
                    TransferSocket.SocketListening -= TransferSocket_OnListen;
                    TransferSocket.Dispose();
                }

                //这里暂未对DebuggingManager进行释放

                isClosed = true;

                isOpened = false;

            }
            catch (Exception e)
            {
                throw new Exception(Properties.Resources.R_PlcServerInitiateFailed, e);
            }
        }

        //
        // 概要:
        //     Socket对象监听回调
        private void ConnectSocket_OnListen(ReplySocket rSocket)
        {
            //添加命令收发回调事件
            rSocket.CommandReceiving += commandManager.OnReceiveCommand;

            //添加文件收发回调事件
            rSocket.FileReceiving += upload.OnReceiveFile;

            //添加文件收发回调事件
            rSocket.SignErroring += commandManager.OnReceiveSignError;

            // ReceiveData(false) loops until the client disconnects or a read fails, and it
            // occupies the accept callback thread meanwhile. The handlers above must be attached
            // before it starts, or the first frames would find no callback and be dropped.
            rSocket.ReceiveData(false);
        }

        //
        // 概要:
        //     传输Socket监听回调
        private void TransferSocket_OnListen(ReplySocket rSocket)
        {
            //将传输链接添加到调试管理器中
            debug.SetCommunicateSocket(rSocket);

            //添加命令收发回调事件
            rSocket.CommandReceiving += commandManager.OnReceiveCommand;

            // With true, ReceiveData reads a single frame and returns. The connection stays with
            // the DebuggingManager, which received it above.
            rSocket.ReceiveData(true);
        }

        //
        // 概要:
        //     Socket
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            // Dispose releases the sockets directly instead of going through Close. Monitoring is
            // therefore not turned off here, and isOpened is left as it was.
            if (TransferSocket != null)
            {
                TransferSocket.Dispose();
                TransferSocket = null;
            }

            if (ConnectSocket != null)
            {
                ConnectSocket.Dispose();
                ConnectSocket = null;
            }

            if (debug != null)
            {
                debug.Dispose();
                debug = null;
            }

            disposed = true;
        }


        //
        // 概要:
        //     是否已链接
        private bool isOpened;

        //
        // 概要:
        //     是否断开链接
        private bool isClosed;

        //
        // 概要:
        //     调试管理器
        private DebuggingManager debug;

        //
        // 概要:
        //     上传管理器
        private UpLoadPLCFile upload;

        //
        // 概要:
        //     下载管理器
        private DownLoadPLCFile download;

        //
        // 概要:
        //     命令管理器
        private CommandManager commandManager;

        //
        // 概要:
        //     是否启用服务(重启影响错误检查)
        private bool en;

        //
        // 概要:
        //     是否模块销毁
        private bool disposed;
    }
}
