/*
 * Runs a TCP listener as a named dynamic instance whose settings (port, enable flag, log switch
 * and the name of a Lua receive function) are loaded from persistence when it is built. Write-only
 * boolean properties act as commands: setting Load, Save, Start or Stop to true performs that
 * action, and assigning SendMsg sends text. Connect, close, server-full and data events from the
 * listener are logged and passed through ProRecvData. ProRecvData records the latest text,
 * prepends a timestamped line to a size-limited display buffer, and calls the configured Lua
 * function with the text. Outgoing text goes to every session in the listener's table.
 */
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Tcp;
using System;
using System.Net;

namespace Bravevia.TcpServer
{
    public class CustomTcpServer : ISerializableObject
    {
        /// <summary>
        /// TcpServer
        /// </summary>
        public static TcpSvr svr;

        public CLogBar LogBar;

        private bool enable;

        /// <summary>
        /// 实例名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 加载实例
        /// </summary>
        public bool Load
        {
            set
            {
                // Reads this instance's persisted state into its properties, then immediately
                // writes it back through Save; assigning false does nothing.
                if(value)
                {
                    SerializationContext context = SerializationContext.GetContext(this);
                    context.Deserialize(PresistenceService.Load(this));
                    Save = true;
                }
            }
        }

        /// <summary>
        /// 保存实例
        /// </summary>
        public bool Save
        {
            set
            {
                // Serializes the current properties through this instance's serialization context
                // and hands the result to the persistence service for this instance.
                if(value)
                {
                    SerializationContext context = SerializationContext.GetContext(this);
                    PresistenceService.Save(this, context.Serialize());
                }
            }
        }

        /// <summary>
        /// 是否启用通讯管理。是: 开启；否: 不开启。
        /// </summary>
        [Param("Control")]
        [Bravevia.Phoenix.Framework.Attr("Name", "${LS:TcpServer.Enable, 启用对外通讯接口}")]
        [Bravevia.Phoenix.Framework.Attr("Desc", "${LS:TcpServer.Enable_Desc, 是否启用对外通讯接口。是: 开启；否: 不开启。}")]
        [Bravevia.Phoenix.Framework.Attr("Tag", "Manufacturer")]
        [Bravevia.Phoenix.Framework.Attr("EffectTime", "Restart")]
        public bool Enable
        {
            get
            {
                return enable;
            }
            set
            {
                enable = value;
            }
        }

        /// <summary>
        /// 服务端端口
        /// </summary>
        [Param("Control")]
        [Bravevia.Phoenix.Framework.Attr("Name", "${LS:TcpServer.Port, 服务端端口}")]
        [Bravevia.Phoenix.Framework.Attr("Desc", "${LS:TcpServer.Port_Desc, 服务端端口。}")]
        [Bravevia.Phoenix.Framework.Attr("Tag", "Manufacturer")]
        public UInt16 ServerPort
        {
            get
            {
                return serverPort;
            }
            set
            {
                serverPort = value;
            }
        }

        /// <summary>
        /// 启用日志。是: 开启；否: 不开启。
        /// </summary>
        [Param("Control")]
        [Bravevia.Phoenix.Framework.Attr("Name", "${LS:TcpServer.LogEnable, 启用对外通讯日志}")]
        [Bravevia.Phoenix.Framework.Attr("Desc", "${LS:TcpServer.LogEnable_Desc, 启用对外通讯日志。是: 开启；否: 不开启。}")]
        [Bravevia.Phoenix.Framework.Attr("Tag", "Manufacturer")]
        public bool LogEnable
        {
            get
            {
                // Backed by the shared CLogHelper instance rather than a field, so this switch
                // also affects every other writer that logs through that helper.
                return CLogHelper.InsTance.SaveLog;
            }

            set
            {
                CLogHelper.InsTance.SaveLog = value;
            }
        }

        /// <summary>
        /// 接收数据处理Target方法
        /// </summary>
        [Param("Control")]
        [Bravevia.Phoenix.Framework.Attr("Name", "${LS:TcpClient.RecvTarget, 接收数据处理方法}")]
        [Bravevia.Phoenix.Framework.Attr("Desc", "${LS:TcpClient.RecvTarget_Desc, 接收数据处理Target方法。}")]
        [Bravevia.Phoenix.Framework.Attr("Tag", "Manufacturer")]
        public string RecvTarget
        {
            get
            {
                return recvTarget;
            }
            set
            {
                recvTarget = value;
            }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so Load can overwrite this 6001
        /// default before the constructor passes the port to the listener; changing the port later
        /// does not reach the existing svr.
        /// </summary>
        private UInt16 serverPort = 6001;

        /// <summary>
        /// TcpServer Run IsRun false != true:运行
        /// </summary>
        public bool IsRun
        {
            // Reads the static svr, which the constructor assigns.
            get { return svr.IsRun; }
        }

        /// <summary>
        /// 接收的字符串
        /// </summary>
        public string RecStr
        {
            get { return recStr; }
            set { recStr = value; }
        }

        /// <summary>
        /// 接收的经过append到字符串,显示值,限制大小
        /// </summary>
        public string RecWrapStr
        {
            get { return recWrapStr; }
            set
            {
                // Trims once by about half and keeps the front, where ProRecvData and SendText put
                // the newest lines. Example with the default 2048 limit and a 3000-character
                // value: the search for "\r\n" starts at index 1499, and the text is cut just
                // before the first line break found there. If there is no break, the first 1500
                // characters are kept.
                if(value.Length > RecWrapStrSize)
                {
                    int cutIndex = value.IndexOf("\r\n", value.Length / 2 - 1);
                    recWrapStr = cutIndex >= 0 ? value.Substring(0, cutIndex) : value.Substring(0, value.Length / 2);
                }
                else
                {
                    recWrapStr = value;
                }
            }
        }

        /// <summary>
        /// When empty, ProRecvData skips the Lua call.
        /// </summary>
        private string recvTarget = "";

        /// <summary>
        /// 字符串限制
        /// </summary>
        public int RecWrapStrSize { get; set; } = 1024 * 2;

        private string recStr = string.Empty;

        private string recWrapStr = string.Empty;

        public CustomTcpServer()
        {
            // Name must be set before registration and Load, because both identify the instance by
            // it. Load runs before svr is built so that a persisted port is used.
            Name = "CustomTcpServer";
            DataManager.DynManager.RegisteDynInstance(Name, this);
            Load = true;
            // svr is static, so each new instance replaces the listener that all instances share.
            // It binds to all IPv4 interfaces and uses a GBK text coder.
            svr = new TcpSvr(IPAddress.Parse("0.0.0.0"), serverPort, 100, new Coder(Coder.EncodingMothord.GBK), "D:\\");
            LogBar = new CLogBar();
            // Each of these handlers ends by calling ProRecvData, so the Lua target receives
            // lifecycle markers such as "WH_ClientConnect" as ordinary text alongside client data.
            svr.ServerFull += ServerFull;
            svr.ClientConn += ClientConn;
            svr.ClientClose += ClientClose;
            svr.RecvData += RecvData;
        }

        #region 启动，关闭，接收，发送

        /// <summary>
        /// 启动
        /// </summary>
        public bool Start
        {
            set
            {
                if(value)
                {
                    // After starting, the marker "WH_ServerStart" is sent through ProRecvData so
                    // the Lua target is told of the start.
                    svr.Start();
                    var msg = string.Format("TcpServer is listen...{0}", serverPort.ToString());
                    CLogHelper.InsTance.WriteLog(msg);
                    msg.Information();
                    ProRecvData("WH_ServerStart");
                }
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public bool Stop
        {
            set
            {
                if(value)
                {
                    // Acts only on an existing, running listener, so a repeated Stop neither logs
                    // again nor sends a second "WH_ServerStop" marker.
                    if(!(svr == null) && svr.IsRun)
                    {
                        svr.Stop();
                        
                        var msg = string.Format("TcpServer is Stop.");
                        CLogHelper.InsTance.WriteLog(msg);
                        msg.Information();
                        ProRecvData("WH_ServerStop");
                    }                       
                }
            }
        }

        /// <summary>
        /// 客户端连接
        /// </summary>
        private void ClientConn(object sender, NetEventArgs e)
        {
            var msg = string.Format("A Client:{0} connect server Session:{1}. Socket Handle:{2}",
                e.Client.ClientSocket.RemoteEndPoint.ToString(), e.Client.ID, e.Client.ClientSocket.Handle);
            CLogHelper.InsTance.WriteLog(msg);
            ProRecvData("WH_ClientConnect");
        }

        /// <summary>
        /// 服务器全满
        /// </summary>
        private void ServerFull(object sender, NetEventArgs e)
        {
            var msg = string.Format("Server is full.the Client:{0} is refused", e.Client.ClientSocket.RemoteEndPoint.ToString());
            // The refused client is closed before logging, but the endpoint text is taken first,
            // while the socket is still open.
            e.Client.Close();
            CLogHelper.InsTance.WriteLog(msg);
            ProRecvData("WH_ServerFull");
        }

        /// <summary>
        /// 客户端关闭
        /// </summary>
        private void ClientClose(object sender, NetEventArgs e)
        {
            string msg = string.Empty;
            // Only ExceptionExit counts as an abnormal close; every other exit type is logged as
            // normal.
            if(e.Client.TypeOfExit == Session.ExitType.ExceptionExit)
            {
                msg = string.Format("A Client Session:{0} Exception Closed.", e.Client.ID);
            }
            else
            {
                msg = string.Format("A Client Session:{0} Normal Closed.", e.Client.ID);
            }
            CLogHelper.InsTance.WriteLog(msg);
            ProRecvData("WH_ClientColse");
        }

        /// <summary>
        /// 接收数据
        /// </summary>
        private void RecvData(object sender, NetEventArgs e)
        {
            var msg = string.Format("recv data:{0} from:{1}.", e.Client.Datagram, e.Client.ToString());
            CLogHelper.InsTance.WriteLog(msg);
            // Substring from 0 over the full length yields the whole datagram.
            string datagram = e.Client.Datagram.Substring(0, e.Client.Datagram.Length);
            ProRecvData(datagram);
        }
        /// <summary>
        /// 收到数据后处理
        /// </summary>
        /// <param name="recMsg">C端进行服务器数据处理处理</param>
        protected virtual void ProRecvData(string recMsg)
        {
            try
            {
                // RecStr is set before the buffer update and the Lua call, so the called function
                // can also read the current message through RecStr.
                RecStr = recMsg;
                RecWrapStr = DateTime.Now.ToString("HH:mm:ss:fff") + "接收到数据：" + recMsg + "\r\n" + RecWrapStr;
                // Any exception from the buffer update or the Lua call is caught and reported
                // through Inner, so a failing handler does not propagate into the listener's
                // event.
                if(!string.IsNullOrEmpty(RecvTarget))
                {
                    Runtime.Instance.MainLua.CallFunction(RecvTarget, RecStr);
                }
            }
            catch(Exception ex)
            {
                $"TcpClient_ProRecvData_Error:{ex.ToString()}".Inner();
            }
           
        }

        /// <summary>
        /// 发送数据赋值
        /// </summary>
        public string SendMsg
        {
            set
            {
                SendText(value);
            }
        }

        /// <summary>
        ///校验字符串，发送数据
        /// </summary>
        /// <param name="msg">发送文本内容</param>
        public void SendText(string msg)
        {
            // Null or empty text, or a server with no sessions, returns without sending or
            // touching the display buffer.
            if(string.IsNullOrEmpty(msg))
            {
                return;
            }
            if(svr.SessionCount <= 0)
            {
                return;
            }
            foreach(Session item in svr.SessionTable.Values)
            {
                if(item != null)
                {
                    // The same text goes to each non-null session; nothing is recorded per
                    // session.
                    svr.SendText(item, msg);
                }
            }
            // The sent line is prepended after the loop, so it is recorded even if a send reached
            // no client.
            RecWrapStr = DateTime.Now.ToString("HH:mm:ss:fff") + "发送了数据：" + msg + "\r\n" + RecWrapStr;
        }

        #endregion 启动，关闭，接收，发送
    }

}
