/*
 * Wraps a TcpCli connection to one server in an object whose settings come from the persistence
 * store and can be saved back. A System.Timers.Timer drives automatic reconnection, and its ticks
 * are kept from overlapping by an interlocked guard field. Incoming datagrams and
 * connect/disconnect events all pass through ProRecvData. ProRecvData records the text, prepends a
 * timestamped line to a size-capped display log, and hands the text to the Lua function named by
 * RecvTarget. The constructors load the persisted settings first and build the client and timer
 * after that, so the timer exists only once Initial has run.
 */
using System;
using System.Linq;
using System.Threading;
using Bravevia.Phoenix.Framework;
using System.Timers;
using Bravevia.Phoenix.UI.Interactions;
using Bravevia.Tcp;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using System.Xml.Serialization;
using System.Xml.Xsl;
using LuaNet;

namespace Bravevia.TcpClient
{
    /// <summary>
    /// Persisted settings are the attributed properties; the Api region holds runtime state and
    /// write-only trigger properties that perform an action when set to true.
    /// </summary>
    public class CustomTcpClient : ISerializableObject
    {
        //---------------------------------------------------------
        #region 字段
        private Tcp.TcpCli cli;

        private string result = string.Empty;
        private string serverIP = "127.0.0.1";    //服务器IP地址
        private int serverPort = 6000;     //服务器端口号
        private int communicationCycle = 200;   //通讯周期
        private int checkConnectCycle = 100;   //通讯机器未连接检查周期

        /// <summary>
        /// Name of the Lua function that ProRecvData calls with each received string; when empty,
        /// nothing is called.
        /// </summary>
        private string recvTarget = "";     //接收数据处理方法

        private bool enable;        //启用连接
        private System.Timers.Timer timer;  //定时扫描器
        private string recStr = string.Empty;
        /// <summary>
        /// Reentrancy guard for timer_Elapsed: 0 means idle and 1 means a tick is running; it is
        /// only changed through Interlocked.Exchange.
        /// </summary>
        private int intTimer;

        /// <summary>
        /// 发送或接收数据最大容量
        /// </summary>
        public int RecWrapStrSize { get; set; } = 2048;
        private string recWrapStr = string.Empty;
        private bool isAutoConnect = true;
        #endregion 字段

        #region 构造函数
        public CustomTcpClient(string name = "CustomTcpClient")
        {
            Name = name;
            // Runs before Initial, so any CommunicationCycle value restored here finds timer null
            // and is only stored; Initial then reads it for the timer interval.
            Load = true;
            Initial();
        }

        public CustomTcpClient(string serverIP, int serverPort)
        {
            Name = "TcpClient";
            // Persisted values are loaded before the arguments are assigned, so the IP and port
            // passed in take precedence over stored ones.
            Load = true;
            this.serverIP = serverIP;
            this.serverPort = serverPort;
            Initial();
        }
        #endregion 构造函数

        //---------------------------------------------------------

        #region ISerializableObject成员
        /// <summary>
        /// 客户端名称
        /// </summary>
        public string Name { get; set; }

        public bool Load
        {
            set
            {
                // Setting false does nothing; true pulls the stored data for this object and
                // applies it through its serialization context.
                if (value == true)
                {
                    SerializationContext context = SerializationContext.GetContext(this);
                    context.Deserialize(PresistenceService.Load(this));
                }
            }
        }

        public bool Save
        {
            set
            {
                // Setting false does nothing; true writes the current serialized state to the
                // persistence store.
                if (value == true)
                {
                    SerializationContext context = SerializationContext.GetContext(this);
                    PresistenceService.Save(this, context.Serialize());
                }
            }
        }

        /// <summary>
        /// 服务器IP地址
        /// </summary>
        [Param("Control"), Attr("Name", "${LS:TcpClient.ServerIP, 服务器IP地址}"), Attr("Desc", "${LS:TcpClient.ServerIP_Desc, TCP通讯服务器的IP地址。}"), Attr("Tag", "Manufacturer")]
        public string ServerIP
        {
            get { return serverIP; }
            set { serverIP = value; }
        }

        /// <summary>
        /// 服务器端口号
        /// </summary>
        [Param("Control"), Attr("Name", "${LS:TcpClient.ServerPort, 服务器端口号}"), Attr("Desc", "${LS:TcpClient.ServerPort_Desc, TCP通讯服务器的端口号。}"), Attr("Tag", "Manufacturer")]
        public int ServerPort
        {
            get { return serverPort; }
            set { serverPort = value; }
        }

        /// <summary>
        /// 通讯周期
        /// </summary>
        [Param("Control"), Attr("Name", "${LS:TcpClient.CommunicationCycle, TCP通讯周期}"), Attr("Desc", "${LS:TcpClient.CommunicationCycle_Desc, TCP通讯周期时间间隔（毫秒）。}"), Attr("Tag", "Manufacturer")]
        public int CommunicationCycle
        {
            get
            {
                return communicationCycle;
            }
            set
            {
                // Values below 100 throw; any higher value is accepted, and a running or existing
                // timer is restarted so the new interval takes effect.
                if (value < 100)
                    throw new Exception(Localizer.LS("Bravevia.Tcp.CommunicationCycleSetValueError", "参数范围在[100-5000]之间！"));
                communicationCycle = value;
                if (timer == null)
                    return;
                timer.Stop();
                timer.Interval = CommunicationCycle;
                timer.Start();
            }
        }

        /// <summary>
        /// 通讯机器未连接检查周期
        /// </summary>
        [Param("Control"), Attr("Name", "${LS:TcpClient.CheckConnectCycle, 通讯机器未连接检查周期}"), Attr("Desc", "${LS:TcpClient.CheckConnectCycle_Desc, 通讯机器未连接时检查连接状态的周期间隔为通讯周期的次数（次数）。}"), Attr("Tag", "Manufacturer")]
        public int CheckConnectCycle
        {
            get { return checkConnectCycle; }
            set
            {
                // Accepts 5 to 200 inclusive. The value is the number of CommunicationCycle waits
                // a reconnect attempt polls for, not a time.
                if (value < 5 || value > 200)
                    throw new Exception(Localizer.LS("Bravevia.Tcp.CheckConnectCycleSetValueError", "参数范围在[5-200]之间！"));
                checkConnectCycle = value;
            }
        }

        /// <summary>
        /// 接收数据处理方法
        /// </summary>
        [Param("Control"), Attr("Name", "${LS:TcpClient.RecvTarget, 接收数据处理方法}"), Attr("Desc", "${LS:TcpClient.RecvTarget_Desc, 接收数据处理Target方法。}"), Attr("Tag", "Manufacturer")]
        public string RecvTarget
        {
            get { return recvTarget; }
            set { recvTarget = value; }
        }

        /// <summary>
        /// 启用连接
        /// </summary>
        [Param("Control"), Attr("Name", "${LS:TcpServer.Enable, 启用对外通讯接口}"), Attr("Desc", "${LS:TcpServer.Enable_Desc, 是否启用对外通讯接口。是: 开启；否: 不开启。}"), Attr("Tag", "Manufacturer"), Attr("EffectTime", "Restart")]
        public bool Enable
        {
            get { return enable; }
            set { enable = value; }
        }
        #endregion ISerializableObject成员

        //---------------------------------------------------------
        #region Api

        public int NotReceiveTimes { get; set; }

        public bool IsConnected
        {
            get
            {
                if (cli != null)
                    return cli.IsConnected;
                return false;
            }
        }

        /// <summary>
        /// 接收到的原始数据
        /// </summary>
        public string RecStr
        {
            get { return recStr; }
            set { recStr = value; }
        }

        /// <summary>
        /// 带格式化显示的接受数据
        /// </summary>
        public string RecWrapStr
        {
            get { return recWrapStr; }
            set
            {
                // Entries are prepended, so trimming keeps the newest part. Example with
                // RecWrapStrSize 2048 and a 3000-character value: the search for "\r\n" starts at
                // index 1499. If a break is found at 1520, the first 1520 characters are kept. If
                // no break is found, the first 2048 are kept.
                if (value.Length > RecWrapStrSize)
                {
                    int cut = value.IndexOf("\r\n", value.Length / 2 - 1);
                    recWrapStr = cut >= 0 ? value.Substring(0, cut) : value.Substring(0, RecWrapStrSize);
                }
                else
                    recWrapStr = value;
            }

        }

        public bool IsAutoConnect
        {
            get { return isAutoConnect; }
            set
            {
                isAutoConnect = value;

                // Requires Initial to have run, since timer is dereferenced without a null check.
                if (value == true)
                {
                    // Clears the guard before starting, so the first tick is not skipped by
                    // a guard left set.
                    System.Threading.Interlocked.Exchange(ref intTimer, 0);
                    timer.Start();
                }
                else
                    timer.Stop();
            }
        }

        /// <summary>
        /// 同步消息
        /// </summary>
        public string SendMsg
        {
            // Write-only trigger: assigning a string sends it immediately, and the send result is
            // discarded.
            set
            {
                SendText(value);

            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Initial()
        {
            // The TCP client's connect, disconnect and receive events are all routed into this
            // object's handlers, which end in ProRecvData.
            cli = new TcpCli(new Coder(Coder.EncodingMothord.Default), "D:\\");
            cli.ConnectedServer += cli_ConnectedServer;
            cli.DisConnectedServer += cli_DisConnectedServer;
            cli.ReceivedDatagram += cli_ReceivedDatagram;

            timer = new System.Timers.Timer();
            // The timer is created but not started here; it begins ticking only when IsAutoConnect
            // is set to true or CommunicationCycle is reassigned.
            timer.Interval = CommunicationCycle;
            timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
        }

        /// <summary>
        /// The guard belongs to this instance, so at most one of its ticks runs at a time; a tick
        /// that finds it already set returns at once instead of overlapping a reconnect wait still
        /// in progress.
        /// </summary>
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (System.Threading.Interlocked.Exchange(ref intTimer, 1) != 0)
                return;

            if (cli == null)
                return;

            // With CheckConnectCycle 100 and CommunicationCycle 200, the post-decrement loop runs
            // up to 101 checks. That gives about 20.2 seconds of polling after Connect's own wait,
            // which spans many timer intervals that the guard causes to return at once.
            if (isAutoConnect && !cli.IsConnected)
            {
                Connect();
                int timeCount = CheckConnectCycle;
                while (timeCount-- >= 0)
                {
                    //已连接则跳出
                    if (cli.IsConnected == true)
                    {
                        break;
                    }
                    else
                        Thread.Sleep(CommunicationCycle);
                }
            }


            // Releasing the guard lets the next tick attempt another reconnect if the connection
            // is still down.
            System.Threading.Interlocked.Exchange(ref intTimer, 0);
        }

        public bool Connect()
        {
            if (cli == null)
                return false;

            // An already open connection is not reopened, but the method still waits
            // TcpVar.WaitSleepTime before reporting the state.
            if (cli.IsConnected == false)
            {
                try
                {
                    cli.Connect(serverIP, serverPort);
                }
                catch (Exception ex)
                {
                    // Connection failures are logged and reported as false rather than thrown, so
                    // timer ticks keep retrying.
                    CLogHelper.InsTance.WriteLog(ex.Message, "Error");
                    return false;
                }

            }
            Thread.Sleep(TcpVar.WaitSleepTime);
            return cli.IsConnected;
        }

        public bool Close()
        {
            // Returns true when there is no client or it is already disconnected; otherwise the
            // result is whether the connection dropped after the wait.
            if (cli != null && cli.IsConnected)
            {
                cli.Close();
                Thread.Sleep(TcpVar.WaitSleepTime);
                return !cli.IsConnected;
            }
            return true;
        }

        public bool SendText(string msg)
        {
            if (cli == null)
                return false;

            // Sending while disconnected is logged and returns false without attempting to
            // reconnect.
            if (cli.IsConnected == false)
            {
                string strLogText = "UnConnected, Can not send command!";
                CLogHelper.InsTance.WriteLog(strLogText);
                return false;
            }

            bool res = false;
            try
            {
                cli.SendText(msg);
                // The display entry and send log are written only after cli.SendText returns
                // without throwing.
                RecWrapStr = DateTime.Now.ToString("HH:mm:ss:fff") + "发送了数据：" + msg + "\r\n" + RecWrapStr;
                CLogHelper.InsTance.WriteLog("Send:" + msg);
                res = true;
            }
            catch (System.Exception ex)
            {
                CLogHelper.InsTance.WriteLog(ex.Message, "Error");
                res = false;
            }

            return res;
        }

        public bool ConnectServer
        {
            set
            {
                // False is ignored; true enables auto-connect, which starts the timer so the next
                // tick connects.
                if (value == true)
                    IsAutoConnect = true;
            }
        }
        public bool DisconnectServer
        {
            set
            {
                // False is ignored.
                if (value == true)
                {
                    // Automatic reconnect is turned off and the connection is closed, so the timer
                    // does not reopen the connection.
                    IsAutoConnect = false;
                    Close();
                }
            }
        }

        #endregion Api

        #region TCP
        void cli_ConnectedServer(object sender, NetEventArgs e)
        {
            string strLogText = string.Format("A Client:{0} connect server :{1}", e.Client, e.Client.ClientSocket.RemoteEndPoint.ToString());
            CLogHelper.InsTance.WriteLog(strLogText);
            // The marker string travels the same path as received data, so the RecvTarget Lua
            // function sees it as an ordinary message and must distinguish it itself.
            ProRecvData("WH_ConnectedServer");  //调用连接服务器动作
        }

        void cli_ReceivedDatagram(object sender, NetEventArgs e)
        {
            // Any datagram resets this counter; nothing in this class increments it.
            NotReceiveTimes = 0;
            string strLogText = string.Format("recv data:{0} from:{1}.", e.Client.Datagram, e.Client);
            CLogHelper.InsTance.WriteLog(strLogText);

            // Substring from 0 over the full length yields the whole datagram text.
            recStr = e.Client.Datagram.Substring(0, e.Client.Datagram.Length);

            //调用接受数据动作
            ProRecvData(recStr);
        }

        /// <summary>
        /// 处理接受到的消息
        /// </summary>
        /// <param name="recMsg"></param>
        public void ProRecvData(string recMsg)
        {
            try
            {
                // Going through the properties applies the RecWrapStrSize trimming to the display
                // log.
                RecStr = recMsg;
                RecWrapStr = DateTime.Now.ToString("HH:mm:ss:fff") + "接收到数据：" + recMsg + "\r\n" + RecWrapStr;

                if (!string.IsNullOrEmpty(RecvTarget))
                {
                    // The Lua function receives RecStr as its single argument; a missing function
                    // or a script error lands in the catch below.
                    Runtime.Instance.MainLua.CallFunction(RecvTarget, RecStr);
                }
            }
            catch (Exception ex)
            {
                // Every exception is logged and swallowed, so a failing handler never propagates
                // back into the TCP client's event raising.
                Log.Inner($"TcpClient_ProRecvData_Error:{ex.ToString()}");
            }
        }


        void cli_DisConnectedServer(object sender, NetEventArgs e)
        {
            string strLogText = string.Empty;
            // Only the log text differs between exception and normal exits; both send the same
            // disconnect marker onward.
            if (e.Client.TypeOfExit == Session.ExitType.Exception)
                strLogText = string.Format("A Client Session:{0} Exception Closed.", e.Client.ID);
            else
                strLogText = string.Format("A Client Session:{0} Normal Closed.", e.Client.ID);
            CLogHelper.InsTance.WriteLog(strLogText);

            ProRecvData("WH_DisconnectServer");//调用断开服务器动作
        }
        #endregion 
    }


}
