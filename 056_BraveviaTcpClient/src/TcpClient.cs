/*
 * Keeps a client link to a TCP server that relays values and commands between this machine, named
 * by LocalGRootName, and other named machines, and mirrors those values into Phoenix global
 * addresses. A System.Timers tick, once started through IsAutoConnect or ConnectServer, sends a
 * heartbeat, reconnects, asks for remote connection states and uploads changed local values. The
 * TcpCli receive event feeds ProRecvData, which writes incoming values, runs requested scripts or
 * stores replies. Both threads share RoteConnState and the GpathKeyValues cache, guarded in most
 * places by syncRoot. The request methods send a command, sleep a fixed time, then read whatever
 * reply the receive thread has stored in result or errorLog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Bravevia.Tcp;
using Bravevia.TcpConfig;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Framework;
using System.Timers;
using System.Threading;
using Bravevia.Phoenix.UI.Interactions;
using Bravevia.Phoenix.Localization;

namespace Bravevia.TcpClient
{
    using Phoenix = Bravevia.Phoenix.Framework.Phoenix;

    public class TcpClient : ISerializableObject
    {
        #region 私有属性字段
        /// <summary>
        /// TCP服务器返回的消息
        /// </summary>
        private string result = string.Empty;

        /// <summary>
        /// 已上传或已设置的寻址及其值
        /// </summary>
        private Dictionary<string, string> GpathKeyValues = new Dictionary<string, string>();

        /// <summary>
        /// 检查远程机器连接状态的计数
        /// </summary>
        private int CheckIsConnectInterial;

        /// <summary>
        /// TCP通讯对象
        /// </summary>
        private TcpCli cli;

        /// <summary>
        /// Created in Initial but not started there. IsAutoConnect starts and stops it, and the
        /// CommunicationCycle setter changes its interval.
        /// </summary>
        private System.Timers.Timer timer;

        /// <summary>
        /// Reentry flag for Timer_Elapsed, 1 while a tick runs. System.Timers.Timer can raise
        /// Elapsed on another pool thread before the previous handler returns, and a tick can sleep
        /// for many cycles while reconnecting, so an overlapping tick returns at once.
        /// </summary>
        private int intTimer;

        /// <summary>
        /// Guards RoteConnState and GpathKeyValues, which the timer thread and the receive handler
        /// both change.
        /// </summary>
        private readonly object syncRoot = new object();

        private string serverIP = "127.0.0.1";

        private int serverPort = 9001;

        /// <summary>
        /// Milliseconds between timer ticks; Timer_Elapsed also uses it as the sleep step while it
        /// waits for a reconnect.
        /// </summary>
        private int communicationCycle = 200;

        /// <summary>
        /// Counted in ticks, not milliseconds: the heartbeat watchdog limit, the length of the
        /// reconnect wait and the gap between remote-state queries. With the defaults (100 ticks of
        /// 200 ms), a link that receives nothing for 101 ticks, about 20 s, is closed.
        /// </summary>
        private int checkConnectCycle = 100;

        /// <summary>
        /// Last raw datagram received, exposed through RecStr.
        /// </summary>
        private string recStr = string.Empty;
        #endregion

        #region 公开属性字段
        public string Name { get; set; }

        /// <summary>
        /// Write-only trigger: setting true restores persisted property values through
        /// SerializationContext, and false does nothing. The constructors set it before Initial, so
        /// restored setters run while cli and timer are still null.
        /// </summary>
        public bool Load
        {
            set
            {
                if (value == false)
                {
                    return;
                }
                SerializationContext sc = SerializationContext.GetContext(this);
                sc.Deserialize(PresistenceService.Load(this));
            }
        }
        /// <summary>
        /// Write-only trigger: setting true writes the current serialized state to
        /// PresistenceService, and false does nothing.
        /// </summary>
        public bool Save
        {
            set
            {
                if (value == false)
                {
                    return;
                }
                SerializationContext sc = SerializationContext.GetContext(this);
                PresistenceService.Save(this, sc.Serialize());

            }
        }

        [ParamAttribute("Control")]
        [AttrAttribute("Name", "${LS:TcpClient.ServerIP, 服务器IP地址}")]
        [AttrAttribute("Desc", "${LS:TcpClient.ServerIP_Desc, TCP通讯服务器的IP地址。}")]
        [AttrAttribute("Tag", "Manufacturer")]
        public string ServerIP
        {
            get
            {
                // Connect reads this field on every call, so a change takes effect on the next
                // connect or reconnect.
                return serverIP;
            }
            set
            {
                this.serverIP = value;
            }
        }

        [ParamAttribute("Control")]
        [AttrAttribute("Name", "${LS:TcpClient.ServerPort, 服务器端口号}")]
        [AttrAttribute("Desc", "${LS:TcpClient.ServerPort_Desc, TCP通讯服务器的端口号。}")]
        [AttrAttribute("Tag", "Manufacturer")]
        public int ServerPort
        {
            get
            {
                return serverPort;
            }
            set
            {
                this.serverPort = value;
            }
        }

        [ParamAttribute("Control")]
        [AttrAttribute("Name", "${LS:TcpClient.CommunicationCycle, TCP通讯周期}")]
        [AttrAttribute("Desc", "${LS:TcpClient.CommunicationCycle_Desc, TCP通讯周期时间间隔（毫秒）。}")]
        [AttrAttribute("Tag", "Manufacturer")]
        public int CommunicationCycle
        {
            get
            {
                return communicationCycle;
            }
            set
            {
                // Only values below 100 are rejected.
                if (value < 100)
                {
                    throw new Exception(Localizer.LS("Bravevia.Tcp.CommunicationCycleSetValueError", "参数范围在[100-5000]之间！"));
                }
                else
                {
                    communicationCycle = value;
                    // During construction a restored value arrives before Initial creates the
                    // timer, so it is only stored; Initial then uses it as the first interval.
                    if (null == timer)
                    {
                        return;
                    }
                    // Once the timer exists, an accepted value stops it, applies the interval and
                    // starts it again, so this also starts a timer that was stopped.
                    timer.Stop();
                    timer.Interval = CommunicationCycle;
                    timer.Start();
                }
            }
        }

        [ParamAttribute("Control")]
        [AttrAttribute("Name", "${LS:TcpClient.CheckConnectCycle, 通讯机器未连接检查周期}")]
        [AttrAttribute("Desc", "${LS:TcpClient.CheckConnectCycle_Desc, 通讯机器未连接时检查连接状态的周期间隔为通讯周期的次数（次数）。}")]
        [AttrAttribute("Tag", "Manufacturer")]
        public int CheckConnectCycle
        {
            get
            {
                return checkConnectCycle;
            }
            set
            {
                // Accepts 5 to 200 inclusive. Because the value is a tick count, the real time it
                // stands for scales with CommunicationCycle.
                if (value < 5 || value > 200)
                {
                    throw new Exception(Localizer.LS("Bravevia.Tcp.CheckConnectCycleSetValueError", "参数范围在[5-200]之间！"));
                }
                checkConnectCycle = value;
            }
        }
        /// <summary>
        /// 记录程序没有收到消息次数
        /// </summary>
        public int NotReceiveTimes { get; set; }

        [ParamAttribute("Control")]
        [AttrAttribute("Name", "${LS:TcpClient.LocalGRootName, TCP通讯连接中本机名称}")]
        [AttrAttribute("Desc", "${LS:TcpClient.LocalGRootName_Desc, 在TCP通讯连接中本机名称。}")]
        [AttrAttribute("Tag", "Manufacturer")]
        [AttrAttribute("EffectTime", "Restart")]
        public string LocalGRootName
        {
            get
            {
                // Kept in the TcpConfig singleton rather than in this object, so every instance in
                // the process reads and writes the same local name. It is placed in the MN field
                // of every outgoing frame.
                return TcpConfig.TcpConfig.Instance.LocalGRootName;
            }
            set
            {
                // A null value keeps the current name, while an empty string throws.
                if (value == null)
                {
                    return;
                }
                if (value == "")
                {
                    throw new Exception(Localizer.LS("Bravevia.Tcp.CanNotSetEmptyValue", "参数输入不能为空！"));
                }
                TcpConfig.TcpConfig.Instance.LocalGRootName = value;
            }
        }
        #endregion

        #region 公开方法

        /// <summary>
        /// TCP通讯对象
        /// </summary>
        /// <param name="name"></param>
        public TcpClient(string name = "TcpClient")
        {
            Name = name;
            // Persisted settings are restored before Initial, so the timer picks up a restored
            // CommunicationCycle as its interval.
            Load = true;
            Initial();
        }

        /// <summary>
        /// TCP通讯对象
        /// </summary>
        /// <param name="serverIP">服务器IP地址</param>
        /// <param name="serverPort">服务器端口号</param>
        public TcpClient(string serverIP, int serverPort)
        {
            Name = "TcpClient";
            Load = true;
            // The endpoint is assigned after Load, so these arguments override any restored
            // ServerIP and ServerPort.
            this.serverIP = serverIP;
            this.serverPort = serverPort;
            Initial();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Initial()
        {
            // The resolver splits the incoming stream on CommandEndTag. The events are wired
            // before any connect, so the first connect already triggers Cli_ConnectedServer.
            cli = new TcpCli(new Coder(Coder.EncodingMothord.Default), "D:\\");
            cli.Resovlver = new DatagramResolver(TcpVar.CommandEndTag);
            cli.ConnectedServer += new NetEvent(Cli_ConnectedServer);
            cli.DisConnectedServer += new NetEvent(Cli_DisConnectedServer);
            cli.ReceivedDatagram += new NetEvent(Cli_ReceivedDatagram);
            timer = new System.Timers.Timer();
            timer.Interval = CommunicationCycle;
            timer.Elapsed += Timer_Elapsed;
        }

        /// <summary>
        /// 定时检查TCP是否连接的委托方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Sets the flag and reads its old value in one atomic step; a nonzero old value means
            // another tick is still running.
            if (Interlocked.Exchange(ref intTimer, 1) != 0)
            {
                return;
            }
            try
            {

            if (null == cli)
            {
                return;
            }

            // A heartbeat goes out on every tick while connected. NotReceiveTimes is cleared only
            // by Cli_ReceivedDatagram, so it counts ticks since the last incoming datagram.
            string strText = string.Format("CN={0};MN={1};CP=&&&&", OptionType.CheckConnect, this.LocalGRootName);
            strText = CCommand.AddPacket(strText);
            SendText(strText);

            NotReceiveTimes++;
            // Watchdog: with CheckConnectCycle 100, the 101st tick without incoming data closes
            // the link, and the block below then reconnects if auto-connect is on.
            if (NotReceiveTimes > CheckConnectCycle)
            {
                NotReceiveTimes = 0;
                if (cli.IsConnected == true)
                {
                    cli.Close();
                }
            }

            // Connect is tried, then the tick waits for the link. waitTime-- >= 0 runs
            // CheckConnectCycle + 1 times, so with 100 and 200 ms the wait lasts at most 101 × 200
            // ms, about 20.2 s, while the reentry flag keeps other ticks out.
            if (isAutoConnect && cli.IsConnected == false)
            {
                Connect();
                int waitTime = CheckConnectCycle;
                while (waitTime-- >= 0)
                {
                    if (cli.IsConnected == true)
                    {
                        break;
                    }
                    Thread.Sleep(CommunicationCycle);
                }
            }
            if (cli.IsConnected == true)
            {
                lock (syncRoot)
                {
                #region MyRegion
                TcpConfig.TcpConfig tcpConfig = TcpConfig.TcpConfig.Instance;
                #region 检查本地机 远程某些Grpootname 是不连接
                // The countdown starts at 0, so the first connected tick queries at once; after
                // that a query runs every CheckConnectCycle + 1 connected ticks.
                CheckIsConnectInterial--;
                if (CheckIsConnectInterial < 0)
                {
                    CheckIsConnectInterial = CheckConnectCycle;

                    for (int i = 0; i < tcpConfig.LocalRemoteGRootName.Count; i++)
                    {
                        string remoteGp = tcpConfig.LocalRemoteGRootName[i];
                        if (remoteGp == "")
                        {
                            continue;
                        }
                        // Only remotes not known to be connected are queried. The local
                        // "#name.IsConnected" address seeds RoteConnState, and the server's
                        // QueryRemoteConnect answer later overwrites it in ProRecvData. A remote
                        // without that address is never queried.
                        if (RoteConnState.ContainsKey(remoteGp) == false || RoteConnState[remoteGp] == false)
                        {
                            object isconn;
                            //通过查询面 自动找到本地指定的 IsConnected;
                            if (Phoenix.TryGetObject("#" + remoteGp + ".IsConnected", out isconn))
                            {
                                if (RoteConnState.ContainsKey(remoteGp))
                                {
                                    RoteConnState[remoteGp] = (bool)isconn;
                                }
                                else
                                {
                                    RoteConnState.Add(remoteGp, (bool)isconn);
                                }
                                strText = string.Format("CN={0};MN={1};CP=&&{2}&&", OptionType.QueryRemoteConnect, this.LocalGRootName, remoteGp);
                                strText = CCommand.AddPacket(strText);
                                SendText(strText);
                            }
                        }
                    }
                }
                #endregion
                string info;
                // Uploads only go to remotes marked connected. The self-reset pass below runs only
                // on ticks where something changed and was uploaded.
                if (GetUploadInfo(out info))
                {
                    SendText(info);

                    foreach (var item in tcpConfig.ConnClientModes.Keys)
                    {
                        var items = tcpConfig.ConnClientModes[item];
                        for (int i = 0; i < items.Count; i++)
                        {
                            // A SelfReset item whose received value, cached under its real
                            // address, differs from its configured default is written back to the
                            // default. Example: a received "1" with default "0" is set back to 0
                            // in Phoenix and in the cache.
                            if (items[i].SelfReset == 1)
                            {
                                var gpath = items[i].RealGParh;
                                if (GpathKeyValues.ContainsKey(gpath) && GpathKeyValues[gpath] != items[i].DefaultValue)
                                {
                                    Phoenix.TrySetObject("#" + gpath, TcpConfig.TcpConfig.GetDefaultValue(items[i].Type, items[i].DefaultValue));
                                    GpathKeyValues[gpath] = items[i].DefaultValue;
                                }
                            }
                        }
                    }
                }
                #endregion
                }
            }
            }
            finally
            {
            // Runs on every exit path, including the early returns and exceptions, so a failed
            // tick never blocks later ticks.
            Interlocked.Exchange(ref intTimer, 0);
            }
        }

        /// <summary>
        /// 连接服务器
        /// </summary>
        /// <returns>连接成功返回True；失败返回false</returns>
        public bool Connect()
        {
            if (cli == null)
            {
                return false;
            }
            // An existing link is kept, and a connect failure is logged and reported as false
            // instead of being thrown.
            if (cli.IsConnected == false)
            {
                try
                {
                    cli.Connect(serverIP, serverPort);
                }
                catch (Exception ex)
                {
                    CLogHelper.InsTance.WriteLog(ex.Message, "Error");
                    return false;
                }
            }
            // The fixed wait gives the connection time to settle before IsConnected is read, and
            // it applies even when the link was already up.
            Thread.Sleep(TcpVar.WaitSleepTime);
            return cli.IsConnected;
        }

        /// <summary>
        /// 断开与服务器的连接
        /// </summary>
        /// <returns>成功关闭返回true；更早关闭了返回true、关闭失败返回false</returns>
        public bool Close()
        {
            // Returns true when there was no open link, or when the link reports closed after the
            // fixed wait.
            if (cli != null && cli.IsConnected == true)
            {
                cli.Close();
                Thread.Sleep(TcpVar.WaitSleepTime);
                return !cli.IsConnected;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="msg">需要发送的字符串</param>
        /// <returns>发送成功返回True;其他返回false</returns>
        public bool SendText(string msg)
        {
            if (cli == null)
            {
                return false;
            }

            if (cli.IsConnected == false)
            {
                string strLog = "UnConnected, Can not send command!";
                CLogHelper.InsTance.WriteLog(strLog);
                return false;
            }

            // Up to three attempts (dtTagtimes 0, 1 and 2). The loop stops at the first send that
            // does not throw, and each failure is logged.
            int dtTagtimes = 0;
            bool res = false;
            while (!res && dtTagtimes <= 2)
            {
                try
                {
                    cli.SendText(msg);
                    CLogHelper.InsTance.WriteLog("Send:" + msg);
                    res = true;
                }
                catch (Exception ex)
                {
                    CLogHelper.InsTance.WriteLog(ex.Message, "Error");
                    res = false;
                }
                dtTagtimes += 1;
            }
            if (res)
            {
                return true;
            }

            // After three failed sends the link is closed, so the watchdog and reconnect path in
            // Timer_Elapsed can build a new connection when auto-connect is on.
            if (cli.IsConnected == true)
            {
                cli.Close();
            }
            return false;
        }

        /// <summary>
        /// 接收处理数据
        /// </summary>
        /// <param name="recMsg">收到的数据</param>
        public void ProRecvData(string recMsg)
        {
            try
            {
                int startIndex = 0;
                int endIndex = 0;

                // Takes the text from the first start tag to two characters past the start of the
                // first end tag. Anything before or after that is dropped, and a datagram lacking
                // either tag is ignored.
                startIndex = recMsg.IndexOf(TcpVar.CommandFirstTag);
                endIndex = recMsg.IndexOf(TcpVar.CommandEndTag);
                string splitMsg = "";

                if (startIndex >= 0 && endIndex >= 0)
                {
                    splitMsg = recMsg.Substring(startIndex, endIndex - startIndex + 2);
                }
                else
                {
                    return;
                }

                string strQN = string.Empty;
                string opttype = string.Empty;
                string sMN = string.Empty;
                string param = string.Empty;

                // Fields are split on ';' and each is matched by its QN=, CN= or MN= prefix. For
                // "CN=X;MN=A;CP=&&B*P*V*T&&", opttype is "X", sMN is "A" and param is "B*P*V*T".
                string[] strwords = splitMsg.Split(';');
                foreach (string item in strwords)
                {
                    startIndex = item.IndexOf("QN=");
                    if (startIndex >= 0)
                    {
                        strQN = item.Substring(startIndex + 3);
                    }
                    startIndex = item.IndexOf("CN=");
                    if (startIndex >= 0)
                    {
                        //命令类型
                        opttype = item.Substring(startIndex + 3);
                    }
                    startIndex = item.IndexOf("MN=");
                    if (startIndex >= 0)
                    {
                        sMN = item.Substring(startIndex + 3);
                    }
                    startIndex = item.IndexOf("CP=");
                    if (startIndex >= 0)
                    {
                        // The search starts five characters after "CP=" to skip its opening "&&",
                        // and param ends before the next "&&". Because the split on ';' comes
                        // first, a CP value containing ';' is cut here.
                        endIndex = item.IndexOf("&&", startIndex + 5);
                        if (startIndex >= 0 && endIndex >= 0)
                        {
                            //命令的参数
                            param = item.Substring(startIndex + 5, endIndex - startIndex - 5);
                        }
                    }
                }
                string[] strArry = param.Split('*');
                // An empty or unknown CN makes Enum.Parse throw, which the catch below logs.
                // Numeric command words, such as those in SendCommand's replies, also parse and
                // reach default unless they equal a handled member.
                OptionType oType = (OptionType)Enum.Parse(typeof(OptionType), opttype);
                switch (oType)
                {
                    case OptionType.QueryRemoteConnect:
                        //a Client检查连接状态
                        {
                            // Entries are separated by '*' or ',' and each has the form
                            // name=state, where "1" means connected. For "A=1,B=0", A is marked
                            // connected and B is not, both in Phoenix and in RoteConnState.
                            foreach (var item in strArry)
                            {
                                var items = item.Split(',');
                                foreach (var temp in items)
                                {
                                    var gandv = temp.Split('=');
                                    if(gandv.Length >= 2)
                                    {
                                        var b = gandv[1] == "1" ? true : false;
                                        Phoenix.TrySetObject("#" + gandv[0] + ".IsConnected", b);
                                        lock (syncRoot)
                                        {
                                        if (RoteConnState.ContainsKey(gandv[0]))
                                        {
                                            RoteConnState[gandv[0]] = b;
                                        }
                                        else
                                        {
                                            RoteConnState.Add(gandv[0], b);
                                        }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case OptionType.UpLoadRealTimeData:
                        //上传数据
                        {
                            // strArry holds remote root, address, value and type, in the order
                            // that GetUploadInfo builds them. The type in the message is used
                            // unless the sender's configuration overrides it.
                            OptionValueType tp = (OptionValueType)Enum.Parse(typeof(OptionValueType), strArry[3]);
                            string gp = strArry[1];
                            //处理同名 但是 类型不同
                            if (TcpConfig.TcpConfig.Instance.ConnClientModes.ContainsKey(sMN))
                            {
                                // A configured mode matches when the sender name plus "." plus its
                                // GParh equals the received address. For sender "A" with GParh
                                // "X.Y", "A.X.Y" matches. The configured type and real address
                                // then replace the received ones, and the value is cached for the
                                // reset routines.
                                var c = TcpConfig.TcpConfig.Instance.ConnClientModes[sMN].Where(it => sMN + "." + it.GParh == strArry[1]).FirstOrDefault();
                                if (c != null)
                                {
                                    tp = c.Type;
                                    gp = c.RealGParh;
                                    GpathKeyValues[gp] = strArry[2];
                                }
                            }
                            // Relative addresses get a "#" prefix; addresses that already start
                            // with "Phoenix.G." or "#" are used as given.
                            if (!gp.StartsWith("Phoenix.G.") && !gp.StartsWith("#"))
                            {
                                gp = "#" + gp;
                            }
                            object value = TcpConfig.TcpConfig.GetDefaultValue(tp, strArry[2]);
                            Phoenix.TrySetObject(gp, value);
                        }
                        break;
                    case OptionType.GetData:
                        break;
                    case OptionType.StartCode:
                        // strArry[2] must be "true" or "false"; any other text makes bool.Parse
                        // throw, and the catch logs it. The code is assigned before StartCode is
                        // raised, so the start sees the new code.
                        if (bool.Parse(strArry[2]))
                        {
                            Phoenix.G.Ch0.Auto.Code = "%%" + strArry[1] + "()";
                            Phoenix.G.Ch0.Auto.StartCode = true;
                        }
                        break;
                    case OptionType.UpLoadCommand:
                        if (bool.Parse(strArry[2]))
                        {
                            Scripts.Call(strArry[1]);
                        }
                        break;
                    case OptionType.LuaCommand:
                        if (bool.Parse(strArry[2]))
                        {
                            Runtime.Instance.MainLua.CallFunction(strArry[1]);
                        }
                        break;
                    case OptionType.UIAction:
                        if (bool.Parse(strArry[2]))
                        {
                            Phoenix.G.UI.Lua.CallFunction = strArry[1];
                        }
                        break;
                    // The named machine is marked disconnected, so uploads to it stop until a
                    // later query reports it connected. Its GetData and CloseReset values return
                    // to their defaults, and its cache entries are dropped so that its values are
                    // sent again later as new.
                    case OptionType.Connect:
                        {
                            string RemoteGrootbname = param;
                            Phoenix.TrySetObject("#" + RemoteGrootbname + ".IsConnected", false);
                            lock (syncRoot)
                            {
                            if (RoteConnState.ContainsKey(RemoteGrootbname))
                            {
                                RoteConnState[RemoteGrootbname] = false;
                            }
                            else
                            {
                                RoteConnState.Add(RemoteGrootbname, false);
                            }
                            }
                            CloseResetOwnGetGPath(RemoteGrootbname);
                            ResetUploadInfo = RemoteGrootbname;
                        }
                        break;
                    case OptionType.SendError:
                        //转发失败，转发失败
                        Bravevia.Phoenix.LogService.Log.Inner($"SendError_服务端转发失败_失败指令：{ splitMsg}");
                        break;
                    default:
                        //远程命令的应答：CN为命令号，CP中的返回值可含';'，故从整帧中截取
                        startIndex = splitMsg.IndexOf("CP=&&") + 5;
                        endIndex = splitMsg.IndexOf("&&", startIndex);
                        if (startIndex >= 5 && endIndex >= 0)
                        {
                            param = splitMsg.Substring(startIndex, endIndex - startIndex);
                        }
                        if (opttype == ((int)CommandWordFlag.GetCollectErrorLog).ToString())
                        {
                            errorLog = param;
                        }
                        else
                        {
                            result = param;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Bravevia.Phoenix.LogService.Log.Inner($"TcpClient_ProRecvData_Error:{ex.ToString()}");
            }
        }
        /// <summary>
        /// Remote machine name mapped to its last known connection state. A missing name counts as
        /// not connected, both in GetUploadInfo and in the query loop of Timer_Elapsed.
        /// </summary>
        private Dictionary<string, bool> RoteConnState = new Dictionary<string, bool>();
        /// <summary>
        /// Write-only trigger: true turns on auto-connect, which starts the timer, and false is
        /// ignored.
        /// </summary>
        public bool ConnectServer
        {
            set
            {
                if (value == true)
                {
                    IsAutoConnect = true;
                }
            }
        }

        /// <summary>
        /// Write-only trigger: true stops the timer through IsAutoConnect and then closes the link,
        /// so no tick reconnects afterwards.
        /// </summary>
        public bool DisconnectServer
        {
            set
            {
                if (value == true)
                {
                    IsAutoConnect = false;
                    Close();
                }
            }
        }

        /// <summary>
        /// 检查通讯是否还有效
        /// </summary>
        /// <returns>有效返回true; 反之返回false</returns>
        public bool CheckConnectivity
        {
            get
            {
                // Sends an empty text as a probe, with the three tries inside SendText. After each
                // failure Connect is tried, so there are at most three rounds, each ending with
                // Connect's fixed wait.
                int attempts = 0;
                while (attempts < 3)
                {
                    if (SendText("") == true)
                    {
                        return true;
                    }
                    Connect();
                    attempts++;
                }
                return false;
            }
        }

        /// <summary>
        /// 远程调用指定的Scripts文件夹的脚本
        /// </summary>
        /// <param name="inputParam">调用脚本的参数</param>
        /// <param name="msg">远程响应的返回值信息</param>
        /// <returns>执行成功返回true;执行失败返回false。</returns>
        public bool CallScripts(string inputParam, ref string msg)
        {
            // Returns true once the command is sent, not when a reply has arrived. After the fixed
            // sleep msg gets result, which stays empty if no reply came in time; on a send failure
            // msg keeps the error text from SendCommand.
            bool sent = SendCommand(CommandWordFlag.CallScripts, inputParam, ref msg);
            Thread.Sleep(TcpVar.WaitSleepTime);
            msg = sent ? result : msg;
            return sent;
        }

        /// <summary>
        /// 远程调用指定的http格式的路径
        /// </summary>
        /// <param name="content">调用Http格式的参数</param>
        /// <param name="msg">远程响应的返回值信息</param>
        /// <returns>执行成功返回true;执行失败返回false。</returns>
        public bool CallTarget(string content, ref string msg)
        {
            bool sent = SendCommand(CommandWordFlag.CallTarget, content, ref msg);
            Thread.Sleep(TcpVar.WaitSleepTime);
            msg = sent ? result : msg;
            return sent;
        }

        /// <summary>
        /// 远程启动代码
        /// </summary>
        /// <param name="content">启动代码的参数</param>
        /// <param name="msg">远程响应的返回值信息</param>
        /// <returns>执行成功返回true;执行失败返回false。</returns>
        public bool StartCode(string content, ref string msg)
        {
            bool sent = SendCommand(CommandWordFlag.StartCode, content, ref msg);
            Thread.Sleep(TcpVar.WaitSleepTime);
            msg = sent ? result : msg;
            return sent;
        }

        public bool SetPhoenixG(string content, ref string msg)
        {
            // Works like CallScripts, with the SetPhoenixG command word.
            bool sent = SendCommand(CommandWordFlag.SetPhoenixG, content, ref msg);
            Thread.Sleep(TcpVar.WaitSleepTime);
            msg = sent ? result : msg;
            return sent;
        }

        /// <summary>
        /// 远程调用脚本命令
        /// </summary>
        /// <param name="content">脚本命令的参数</param>
        /// <param name="msg">远程响应的返回值信息</param>
        /// <returns>执行成功返回true;执行失败返回false。</returns>
        public bool CallScriptCommands(string content, ref string msg)
        {
            bool sent = SendCommand(CommandWordFlag.CallScriptCommands, content, ref msg);
            Thread.Sleep(TcpVar.WaitSleepTime);
            msg = sent ? result : msg;
            return sent;
        }

        /// <summary>
        /// 远程获取Phoenix.G的值
        /// </summary>
        /// <param name="content">获取的参数</param>
        /// <param name="msg">远程响应的返回值信息</param>
        /// <returns>执行成功返回true;执行失败返回false。</returns>
        public bool GetPhoenixG(string content, ref string msg)
        {
            bool sent = SendCommand(CommandWordFlag.GetPhoenixG, content, ref msg);
            Thread.Sleep(TcpVar.WaitSleepTime);
            msg = sent ? result : msg;
            return sent;
        }

        /// <summary>
        /// 远程获取多个Phoenix.G的值
        /// </summary>
        /// <param name="content">获取的参数</param>
        /// <param name="msg">远程响应的返回值信息</param>
        /// <returns>执行成功返回true;执行失败返回false。</returns>
        public bool GetMultiPhoenixG(string content, ref string msg)
        {
            bool sent = SendCommand(CommandWordFlag.GetMultiPhoenixG, content, ref msg);
            Thread.Sleep(TcpVar.WaitSleepTime);
            msg = sent ? result : msg;
            return sent;
        }

        /// <summary>
        /// 远程获取错误日志
        /// </summary>
        /// <param name="errorLog">错误日志</param>
        /// <param name="msg">远程响应的返回值信息</param>
        /// <returns>执行成功返回true;执行失败返回false。</returns>
        public bool GetMelroRixErrorLog(ref string errorLog, ref string msg)
        {
            // Reads this.errorLog, which ProRecvData fills only from a GetCollectErrorLog reply.
            // msg is changed only when the send fails.
            bool sent = SendCommand(CommandWordFlag.GetCollectErrorLog, "", ref msg);
            Thread.Sleep(TcpVar.WaitSleepTime);
            errorLog = this.errorLog;
            return sent;
        }

        #endregion

        #region 私有方法
        /// <summary>
        /// 是否自动连接
        /// </summary>
        private bool isAutoConnect = true;

        public bool IsConnected
        {
            get
            {
                // False before Initial, as during Load.
                return cli != null && cli.IsConnected;
            }
        }

        public string RecStr
        {
            get
            {
                return recStr;
            }
            set
            {
                recStr = value;
            }
        }

        /// <summary>
        /// Starting clears the reentry flag first, so a new tick can run even if a tick begun
        /// before an earlier stop is still in progress.
        /// </summary>
        public bool IsAutoConnect
        {
            get
            {
                return isAutoConnect;
            }
            set
            {
                isAutoConnect = value;
                if (value)
                {
                    Interlocked.Exchange(ref intTimer, 0);
                    timer.Start();
                }
                else
                {
                    timer.Stop();
                }
            }
        }

        #endregion
        #region 命令帧
        private string errorLog = string.Empty;

        private void Cli_ConnectedServer(object sender, NetEventArgs e)
        {
            // Each new connection announces the local name to the server with a Connect frame.
            string strLog = string.Format("A Client:{0} connect server :{1}", e.Client, e.Client.ClientSocket.RemoteEndPoint.ToString());
            CLogHelper.InsTance.WriteLog(strLog);

            string strText = string.Format("CN={0};MN={1};CP=&&&&", OptionType.Connect, LocalGRootName);
            strText = CCommand.AddPacket(strText);
            SendText(strText);
        }

        private void Cli_ReceivedDatagram(object sender, NetEventArgs e)
        {
            // Any incoming datagram resets the heartbeat watchdog in Timer_Elapsed.
            this.NotReceiveTimes = 0;

            string strLog = string.Format("recv data:{0} from:{1}.", e.Client.Datagram, e.Client);
            CLogHelper.InsTance.WriteLog(strLog);

            // A substring over the full length yields the same text.
            recStr = e.Client.Datagram.Substring(0, e.Client.Datagram.Length);

            ProRecvData(recStr);
        }

        private void Cli_DisConnectedServer(object sender, NetEventArgs e)
        {
            string strLog = string.Empty;
            if (e.Client.TypeOfExit == Session.ExitType.ExceptionExit)
            {
                strLog = string.Format("A Client Session:{0} Exception Closed.", e.Client.ID);
            }
            else
            {
                strLog = string.Format("A Client Session:{0} Normal Closed.", e.Client.ID);
            }
            CLogHelper.InsTance.WriteLog(strLog);

            // On any disconnect, all GetData and CloseReset values from every remote return to
            // their defaults, and the whole cache is cleared, so every local value is sent again
            // after reconnecting.
            CloseResetOwnGetGPath();
            ResetUploadInfo = "ResetUploadInfo";
        }
        /// <summary>
        /// Write-only command with a dummy getter. The text "ResetUploadInfo" clears the whole
        /// cache; any other value drops the keys that start with it. null or an empty string also
        /// matches every key, so they clear everything too.
        /// </summary>
        public string ResetUploadInfo
        {
            get
            {
                return "";
            }
            set
            {
                lock (syncRoot)
                {
                    if (value == "ResetUploadInfo")
                    {
                        GpathKeyValues = new Dictionary<string, string>();
                    }
                    else
                    {
                        foreach (var item in GpathKeyValues.ToList())
                        {
                            if (item.Key.IndexOf(value ?? "") == 0)
                            {
                                GpathKeyValues.Remove(item.Key);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// An empty key covers every configured remote; otherwise only the remote with that name.
        /// GetData items and items with CloseReset 1 are written back to their default, but only
        /// where the cached value differs from that default.
        /// </summary>
        private void CloseResetOwnGetGPath(string key = "")
        {
            lock (syncRoot)
            {
            foreach (var item in TcpConfig.TcpConfig.Instance.ConnClientModes.Keys)
            {
                if (string.IsNullOrEmpty(key) || item == key)
                {
                    var items = TcpConfig.TcpConfig.Instance.ConnClientModes[item];
                    for (int i = 0; i < items.Count; i++)
                    {
                        if (items[i].OPType == OptionType.GetData || items[i].CloseReset == 1)
                        {
                            var gpath = items[i].RealGParh;
                            if (GpathKeyValues.ContainsKey(gpath) && GpathKeyValues[gpath] != items[i].DefaultValue)
                            {
                                Phoenix.TrySetObject("#" + gpath, TcpConfig.TcpConfig.GetDefaultValue(items[i].Type, items[i].DefaultValue));
                                GpathKeyValues[gpath] = items[i].DefaultValue;
                            }
                        }
                    }
                }
            }
            }
        }

        private bool GetUploadInfo(out string resu)
        {
            // The disconnect reset replaces the cache with a new dictionary, so it is not null
            // there; this check creates a new one if it ever is.
            if(GpathKeyValues == null)
            {
                GpathKeyValues = new Dictionary<string, string>();
            }
            StringBuilder infos = new StringBuilder();
            bool RetVal = false;
            var lgp = TcpConfig.TcpConfig.Instance.LocalGPath;
            resu = "";
            foreach (var item in lgp)
            {
                // Only remotes marked connected in RoteConnState are sent values, and entries that
                // point at this machine's own name are skipped.
                if (this.RoteConnState.ContainsKey(item.RemoteGRootName) && this.RoteConnState[item.RemoteGRootName] && item.RemoteGRootName != LocalGRootName)
                {
                    string val = string.Empty;
                    object oVal;
                    // A local address that is missing or null is logged and skipped, and this
                    // repeats on every tick until the address exists.
                    if (Phoenix.TryGetObject($"#{item.LocalRealGPath}", out oVal) && oVal != null)
                    {
                        val = oVal.ToString();
                    }
                    else
                    {
                        Bravevia.Phoenix.LogService.Log.Inner("TcpClientConfig.cfg配置中#" + item.LocalRealGPath + " 寻址不存在或者值为空，请检查");
                        continue;
                    }
                    if (GpathKeyValues.ContainsKey(item.LocalRealGPath))
                    {
                        // The comparison ignores case, so "True" and "true" count as unchanged. A
                        // changed or new value adds one UpLoadRealTimeData packet to the batch and
                        // updates the cache, so the next tick sends it only if it changes again.
                        if (val.ToLower() != GpathKeyValues[item.LocalRealGPath].ToLower())
                        {
                            infos.Append(CCommand.AddPacket(string.Format("CN={0};MN={1};CP=&&{2}*{3}*{4}*{5}&&", OptionType.UpLoadRealTimeData, LocalGRootName, item.RemoteGRootName, item.RemoteGpath, val, item.Type)));
                            GpathKeyValues[item.LocalRealGPath] = val;
                            RetVal = true;
                        }
                    }
                    else
                    {
                        infos.Append(CCommand.AddPacket(string.Format("CN={0};MN={1};CP=&&{2}*{3}*{4}*{5}&&", OptionType.UpLoadRealTimeData, LocalGRootName, item.RemoteGRootName, item.RemoteGpath, val, item.Type)));
                        GpathKeyValues.Add(item.LocalRealGPath, val);
                        RetVal = true;
                    }
                };
            }
            // All packets are returned as one string for a single SendText call, and the result is
            // true only if at least one packet was added.
            resu = infos.ToString();
            return RetVal;
        }

        /// <summary>
        /// 发送命命 底层逻辑
        /// </summary>
        /// <param name="cmdWFlag">命令类型</param>
        /// <param name="inputParam">输入参数</param>
        /// <param name="msg">输出参数</param>
        /// <returns>成功返回ture；失败返回false</returns>
        private bool SendCommand(CommandWordFlag cmdWFlag, string inputParam, ref string msg)
        {
            if (cli == null)
            {
                return false;
            }

            if (cli.IsConnected == false)
            {
                msg = "connect fail";
                return false;
            }
            try
            {
                // Both reply holders are cleared before sending, so a caller never reads a reply
                // left from an earlier command.
                result = errorLog = string.Empty;
                // The frame is built from the start, middle and end tags around the numeric
                // command word and the parameter, and the resolver's end tag is appended after it.
                // The send is tried only once, and an exception is returned as msg.
                cli.SendText(TcpVar.CommandFirstTag + ((int)cmdWFlag).ToString() + TcpVar.CommandMidTag + inputParam + TcpVar.CommandEndTag + cli.Resovlver.EndTag);
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return false;
            }
            return true;
        }
        #endregion
    }
}
