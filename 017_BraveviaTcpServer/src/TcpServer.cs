/*
 * Runs a TCP command server. It splits each client message into its QN, CN and CP fields, carries
 * out the matching action through CExecute, and replies with the same CN and QN. The constructor
 * registers the object, restores persisted settings, builds the shared TcpSvr with its event
 * handlers, and starts a one-second DispatcherTimer; listening only begins once Start is set to
 * true. Received datagrams flow from RecvData to ProRecvData, which tries a configured command in
 * svr.Commands first (ConfigCommand) and otherwise parses CN as a CommandWordFlag (EnumCommand).
 * On every timer tick, at most one background thread polls svr.MonitorCommands and pushes changed
 * values to all sessions.
 */
using System;
using System.Net;
using System.Linq;
using Bravevia.Tcp;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using System.Threading;
using System.Windows.Threading;
using Bravevia.Phoenix.Localization;
using System.Windows;

namespace Bravevia.TcpServer
{
    /// <summary>
    /// Settings are exposed as properties so the serialization context can load and save them, and
    /// Load, Save, Start and Stop act as write-only triggers.
    /// </summary>
    public class TcpServer : ISerializableObject
    {
        /// <summary>
        /// Static and shared by every instance, each constructor replaces it. SendLogToClient,
        /// ReadMonitor and IsRun dereference it without a null check, so an instance must be
        /// constructed first.
        /// </summary>
        public static TcpSvr svr;
        public string Name { get; set; }
        public CLogBar LogBar;

        public bool Load
        {
            set
            {
                // Assigning false is a no-op; only true triggers the load.
                if (value == false)
                    return;
                SerializationContext context = SerializationContext.GetContext(this);
                // Deserializes the persisted state into this object's properties, then writes it
                // straight back through Save so the stored copy matches the values now in memory.
                context.Deserialize(PresistenceService.Load(this));
                this.Save = true;
            }
        }

        public bool Save
        {
            set
            {
                // Assigning false is a no-op; true serializes the current property values and
                // hands them to PresistenceService.
                if (value == false)
                    return;
                SerializationContext context = SerializationContext.GetContext(this);
                PresistenceService.Save(this, context.Serialize());

            }
        }
        private bool enable;
        [Param("Control")]
        [Attr("Name", "${LS:TcpServer.Enable, 启用对外通讯接口}")]
        [Attr("Desc", "${LS:TcpServer.Enable_Desc, 是否启用对外通讯接口。是: 开启；否: 不开启。}")]
        [Attr("Tag", "Manufacturer")]
        [Attr("EffectTime", "Restart")]
        public bool Enable
        {
            get { return enable; }
            set { enable = value; }
        }

        /// <summary>
        /// Used only when the persisted settings do not supply a port. It is read once, in the
        /// constructor, so a later change has no effect on the already created TcpSvr.
        /// </summary>
        private ushort serverPort = 9000;
        [Param("Control")]
        [Attr("Name", "${LS:TcpServer.Port, 服务端端口}")]
        [Attr("Desc", "${LS:TcpServer.Port_Desc, 服务端端口。}")]
        [Attr("Tag", "Manufacturer")]
        public ushort ServerPort
        {
            get { return serverPort; }
            set { serverPort = value; }
        }

        [Param("Control")]
        [Attr("Name", "${LS:TcpServer.LogEnable, 启用对外通讯日志}")]
        [Attr("Desc", "${LS:TcpServer.LogEnable_Desc, 启用对外通讯日志。是: 开启；否: 不开启。}")]
        [Attr("Tag", "Manufacturer")]
        public bool LogEnable
        {
            // No value is stored here: the property forwards to the shared CLogHelper instance, so
            // toggling it affects every writer that logs through CLogHelper.
            get { return CLogHelper.InsTance.SaveLog; }
            set { CLogHelper.InsTance.SaveLog = value; }
        }

        public TcpServer()
        {
            // Name is set first because it is the key passed to RegisteDynInstance on the next
            // line.
            Name="TcpServer";

            DataManager.DynManager.RegisteDynInstance(Name, this);
            // Loading happens before the TcpSvr is built so that a persisted serverPort, rather
            // than the default, is the port bound on the next statement.
            this.Load = true;

            // Binds to all IPv4 interfaces on serverPort, but the server is not started here;
            // setting Start to true does that.
            svr = new TcpSvr(IPAddress.Parse("0.0.0.0"), serverPort, 100, new Coder(Coder.EncodingMothord.Default), "D:\\");
            // The resolver is given CommandEndTag, the same end marker ProRecvData searches for.
            svr.Resovlver = new DatagramResolver(TcpVar.CommandEndTag);
            LogBar = new CLogBar();
            // Handlers are attached before any Start, so no connection or datagram event can be
            // missed.
            svr.ServerFull += ServerFull;
            svr.ClientConn += ClientConn;
            svr.ClientClose += ClientClose;
            svr.RecvData += RecvData;

            // The timer runs from construction onward, whether or not the server is started;
            // ReadMonitor simply returns while no session exists. A DispatcherTimer ticks on the
            // dispatcher of the creating thread, so the constructor must run on a thread that has
            // one.
            ReadTimer.Tick += new EventHandler(readTimer_Tick);
            ReadTimer.Interval = TimeSpan.FromSeconds(1.0);
            ReadTimer.Start();

        }

        public bool Start
        {
            set
            {
                // Only true starts listening. After svr.Start returns, the port is logged both to
                // CLogHelper and to Log.
                if (value == true)
                {
                    svr.Start();
                    string msg = string.Format("TcpServer is listen...{0}", serverPort.ToString());
                    CLogHelper.InsTance.WriteLog(msg);
                    Log.Information(msg);
                   
                }
            }
        }

        public bool Stop
        {
            set
            {
                if (value == true)
                {
                    // Does nothing, and logs nothing, when the server was never created or is not
                    // running.
                    if (svr == null || !svr.IsRun)
                       return;
                    svr.Stop();
                    string msg = string.Format("TcpServer is Stop.");
                    CLogHelper.InsTance.WriteLog(msg);
                    Log.Information(msg);
                
                }
            }
        }

        public bool IsRun
        {
            get { return svr.IsRun; }
        }

        private void ClientConn(object sender, NetEventArgs e)
        {
            // Logs the remote endpoint, session ID and socket handle of each accepted client.
            string msg = string.Format("A Client:{0} connect server Session:{1}. Socket Handle:{2}", e.Client.ClientSocket.RemoteEndPoint.ToString(), e.Client.ID, e.Client.ClientSocket.Handle);
            CLogHelper.InsTance.WriteLog(msg);
        }

        private void ServerFull(object sender, NetEventArgs e)
        {
            // The message is built before Close so the remote endpoint is read while the refused
            // session is still open.
            string msg = string.Format("Server is full.the Client:{0} is refused", e.Client.ClientSocket.RemoteEndPoint.ToString());
            e.Client.Close();
            CLogHelper.InsTance.WriteLog(msg);
        }

        private void ClientClose(object sender, NetEventArgs e)
        {
            string msg = string.Empty;
            // The session's exit type decides whether the close is logged as an exception or as a
            // normal close.
            if (e.Client.TypeOfExit == Session.ExitType.ExceptionExit)
                msg = string.Format("A Client Session:{0} Exception Closed.",e.Client.ID);
            else
                msg = string.Format("A Client Session:{0} Normal Closed.", e.Client.ID);
            CLogHelper.InsTance.WriteLog(msg);
        }

        private void RecvData(object sender, NetEventArgs e)
        {
            string msg = string.Format("recv data:{0} from:{1}.", e.Client.Datagram, e.Client);
            CLogHelper.InsTance.WriteLog(msg);

            // Substring from 0 over the full length yields the whole datagram unchanged.
            string recMsg = e.Client.Datagram.Substring(0, e.Client.Datagram.Length);
            ProRecvData(e.Client, (TcpSvr)sender, recMsg);
        }

        /// <summary>
        /// Virtual so that a subclass can replace the parsing. Messages without both the first and
        /// the end tag are dropped with no reply.
        /// </summary>
        protected virtual void ProRecvData(Session client,TcpSvr sender, string recMsg)
        {
            //1.首先查找命令尾部的起始和尾部：
            //命令字符的起始值
            int commandFirstIndex = 0;
            //命令字符的结束值
            int commandEndIndex = 0;
            string command = string.Empty;
            string commandWord = string.Empty;
            string qn = string.Empty;
            string commandParam = string.Empty;
            commandFirstIndex = recMsg.IndexOf(TcpVar.CommandFirstTag);
            commandEndIndex = recMsg.IndexOf(TcpVar.CommandEndTag);

            //2.具体命令截取
            if (commandFirstIndex >= 0 && commandEndIndex >= 0)
            {
                // The +2 keeps two characters starting at the end-tag position. Example: first tag
                // at 0 and end tag at 40 gives Substring(0, 42), covering indices 0 to 41.
                command = recMsg.Substring(commandFirstIndex, commandEndIndex - commandFirstIndex + 2);
                // The second and third pieces after splitting on CommandMidTag must be the QN= and
                // CN= fields. A message with fewer than three pieces throws
                // IndexOutOfRangeException, which is not caught here.
                qn = command.Split(new string[] { TcpVar.CommandMidTag }, StringSplitOptions.None)[1].Replace("QN=", "");
                commandWord = command.Split(new string[] { TcpVar.CommandMidTag }, StringSplitOptions.None)[2].Replace("CN=", "");
              
                //3.截取命令数据内容
                commandFirstIndex = command.IndexOf("CP=");
                commandEndIndex = command.IndexOf("&&",commandFirstIndex+5);

                // When "CP=" is missing, commandFirstIndex is -1, so this check keeps commandParam
                // empty even if "&&" was found.
                if (commandFirstIndex >= 0 && commandEndIndex >= 0)
                {
                  commandParam=command.Substring(commandFirstIndex+5, commandEndIndex - commandFirstIndex - 5);
                }

                // Configured commands take priority over the enum names; the first entry whose
                // Code equals the CN wins.
                int index = sender.Commands.FindIndex(t => t.Code == commandWord);
                if (index >= 0)
                {
                    // The return stops EnumCommand from handling the same message a second time.
                    ConfigCommand(client, sender, command, commandWord, commandParam,qn,index);
                    return;

                }
                EnumCommand(client, sender, command, commandWord, commandParam, qn);

            }
        }

        private void ConfigCommand(Session client, TcpSvr sender, string command, string commandWord, string commandParam, string qn, int index)
        {
            
            string result = string.Empty;
            string tcpCommand = string.Empty;
            string[] scriptParams = null;
            // OpType picks the action applied to the configured Expression. An unmatched OpType
            // still sends a reply, with an empty result.
            switch (sender.Commands[index].OpType)
            {
                case "1":
                    #region "修改变量值命令"

                    string curCommand = sender.Commands[index].Expression;
                    // A non-empty CP replaces everything after the first '='. Example: Expression
                    // "A=5" with CP "7" becomes "A=7", and "A=B=C" also becomes "A=7". An
                    // Expression with no '=' is used unchanged and the CP is ignored.
                    if (!string.IsNullOrEmpty(commandParam))
                    {
                        string[] strs = sender.Commands[index].Expression.Split('=');
                        if (strs.Length > 1)
                            curCommand = strs[0] + "=" + commandParam;
                    }

                    result = CExecute.SetPhoenixG(curCommand).ToString();
                    break;
                #endregion
                case "2":
                // Codes "2" and "22" behave identically.
                case "22":
                    #region "获取变量值命令"
                    result = CExecute.GetPhoenixG(sender.Commands[index].Expression).ToString();
                    break;
                #endregion
                case "23":
                     #region "获取多个变量值命令"
                    result = CExecute.GetMultiPhoenixG(sender.Commands[index].Expression).ToString();
                    break;
                #endregion

                case "3":
                    #region "脚本执行命令"
                    result = CExecute.StartCode(sender.Commands[index].Expression).ToString();
                    break;
                #endregion
                case "4":
                    #region "脚本函数调用命令"

                    // Arguments come from the CP split on '_', or else from the text after '=' in
                    // Expression. Example: Expression "Foo=1_2" with empty CP calls Foo with
                    // ["1","2"]; CP "3_4" gives ["3","4"]. With neither, scriptParams stays null.
                    if (!string.IsNullOrEmpty(commandParam))
                    {
                        scriptParams = commandParam.Split('_');

                    }
                    else
                    {
                        string[] strs = sender.Commands[index].Expression.Split('=');
                        if (strs.Length > 1)
                            scriptParams = strs[1].Split('_');
                    }

                    // The script name is always the text before the first '=', or the whole
                    // Expression when it has no '='.
                    string scriptName=sender.Commands[index].Expression.Split('=')[0];


                    result = CExecute.CallScripts(scriptName, scriptParams).ToString();
                    break;
                #endregion 
                case "5":
                    #region "内部函数调用命令"
                    // Same argument rule as case "4", but the call goes to CallTarget instead of
                    // CallScripts.
                    if (!string.IsNullOrEmpty(commandParam))
                    {
                        scriptParams = commandParam.Split('_');
                    }
                    else
                    {
                        string[] strs = sender.Commands[index].Expression.Split('=');
                        if (strs.Length > 1)
                            scriptParams = strs[1].Split('_');
                    }
               
                    string funcName=sender.Commands[index].Expression.Split('=')[0];

                    result = CExecute.CallTarget(funcName, scriptParams).ToString();
                    break;
             #endregion
                case "6":
                    #region "调用界面控件类型"
	                result = CExecute.CallUI(sender.Commands[index].Expression).ToString();
                    break;			
             #endregion
            }
            // Every configured command answers with its CN and result between "&&" markers.
            // Passing the request's qn to AddPacket ties the reply to the request.
            tcpCommand = "CN=" + commandWord + ";CP=&&" + result + "&&";
            tcpCommand = CCommand.AddPacket(tcpCommand, qn);
            sender.SendText(client, tcpCommand);
        }
        /// <summary>
        /// 枚举命令分析
        /// </summary>
        /// <param name="command"></param>
        /// <param name="commandWord"></param>
        /// <param name="commandParam"></param>
        private void EnumCommand(Session client, TcpSvr sender, string command, string commandWord, string commandParam, string qn)
        {
            string result = string.Empty;
            // The -1 is overwritten by TryParse. TryParse also accepts numeric text, so a number
            // that is not a defined member parses, matches no case, and gets no reply.
            CommandWordFlag code =(CommandWordFlag)(-1);
            bool parsed = Enum.TryParse<CommandWordFlag>(commandWord, out code);
            if (!parsed)
            {
                // An unknown CN is logged as an error, and the client receives no reply.
                CLogHelper.InsTance.WriteLog(client.ID + " " + command + ": command error!", "Error");
                return;
            }
  
            string rsCommand = string.Empty;
            switch (code)
            {
                   //1.开始
                case CommandWordFlag.Start:
                   // The pattern shared by most cases: a non-empty CP performs the action, while
                   // an empty CP only reports whether GetMachineState equals a given value, as "1"
                   // or "0". Start, Resume, LoadNcFileAndStart and the call, code and set cases
                   // compare against 3, Pause against 5, and Stop against 6.
                   if (!string.IsNullOrEmpty(commandParam))
            	   {
                       result = CExecute.Start().ToString();
            	      
                    }
            	   else
            	   {
                        if (CExecute.GetMachineState() == 3) result = "1"; else result = "0";
            	   }

            	   rsCommand = "CN=" + commandWord + ";CP=&&" + result + "&&";
                   rsCommand = CCommand.AddPacket(rsCommand, qn);
                   sender.SendText(client, rsCommand);
               	   break;

                //2.暂停
                case CommandWordFlag.Pause:
                   if (!string.IsNullOrEmpty(commandParam))
            	   {
                       result = CExecute.Pause().ToString();
            	      
                    }
            	   else
            	   {
                        if (CExecute.GetMachineState() == 5) result = "1"; else result = "0";
            	   }

            	   rsCommand = "CN=" + commandWord + ";CP=&&" + result + "&&";
                   rsCommand = CCommand.AddPacket(rsCommand, qn);
                   sender.SendText(client, rsCommand);
               	   break;
                   //3.停止
            	case CommandWordFlag.Stop:
                   if (!string.IsNullOrEmpty(commandParam))
            	   {
                       result = CExecute.Stop().ToString();

                    }
            	   else
            	   {
                        if (CExecute.GetMachineState() == 6) result = "1"; else result = "0";
            	   }

            	   rsCommand = "CN=" + commandWord + ";CP=&&" + result + "&&";
                   rsCommand = CCommand.AddPacket(rsCommand, qn);
                   sender.SendText(client, rsCommand);
               	   break;
                //4.恢复
                case CommandWordFlag.Resume:

                    if (!string.IsNullOrEmpty(commandParam))
                    {
                        result = CExecute.Resume().ToString();

                    }
                    else
                    {
                        if (CExecute.GetMachineState() == 3) result = "1"; else result = "0";
                    }

                    rsCommand = "CN=" + commandWord + ";CP=&&" + result + "&&";
                    rsCommand = CCommand.AddPacket(rsCommand, qn);
                    sender.SendText(client, rsCommand);
                    break;
                //5.加载NC文件
                case CommandWordFlag.LoadNcFile:
                    // There is no empty-CP branch here: the CP, even when empty, is passed as the
                    // file argument.
                    result = CExecute.LoadNcFile(commandParam).ToString();

                    rsCommand = "CN=" + commandWord + ";CP=&&" + result + "&&";
                    rsCommand = CCommand.AddPacket(rsCommand, qn);
                    sender.SendText(client, rsCommand);
                    break;
                    //6.加载NC文件并且启动
                case CommandWordFlag.LoadNcFileAndStart:
                    if (!string.IsNullOrEmpty(commandParam))
                    {
                        result = CExecute.LoadNcFileAndStart(commandParam).ToString();

                    }
                    else
                    {
                        if (CExecute.GetMachineState() == 3) result = "1"; else result = "0";
                    }

                    rsCommand = "CN=" + commandWord + ";CP=&&" + result + "&&";
                    rsCommand = CCommand.AddPacket(rsCommand, qn);
                    sender.SendText(client, rsCommand);
                    break;
                //7.Nc文件卸载
                case CommandWordFlag.UnloadNCFile:
                    // The CP is ignored; unloading takes no argument.
                    result = CExecute.UnloadNcFile().ToString();

                    rsCommand = "CN=" + commandWord + ";CP=&&" + result + "&&";
                    rsCommand = CCommand.AddPacket(rsCommand, qn);
                    sender.SendText(client, rsCommand);
                    break;
                case CommandWordFlag.CallScript:
                  if (!string.IsNullOrEmpty(commandParam))
                  {
                      // CP "name|a|b" gives script "name" with arguments ["a","b"]. Reverse,
                      // Take(Length-1), Reverse drops only the first element. A CP without '|'
                      // passes null arguments.
                      string[] strs = commandParam.Split('|');
                      string strName = strs[0];
                      object[] strData = strs.Length > 1 ? strs.Reverse().Take(strs.Length - 1).Reverse().ToArray() : null;
                      result = CExecute.CallScripts(strName, strData).ToString();

                  }
                  else
                  {
                      if (CExecute.GetMachineState() == 3) result = "1"; else result = "0";
                  }

                  rsCommand = "CN=" + commandWord + ";CP=&&" + result + "&&";
                  rsCommand = CCommand.AddPacket(rsCommand, qn);
                  sender.SendText(client, rsCommand);
                  break;
                case CommandWordFlag.CallTarget:
                case CommandWordFlag.CallFunction:
                case CommandWordFlag.CallTargetEx:
                  if (!string.IsNullOrEmpty(commandParam))
                  {

                      // Unlike ConfigCommand, the whole CP is passed to CallTarget as a single
                      // argument, without any '_' split.
                      result = CExecute.CallTarget(commandParam).ToString();

                  }
                  else
                  {
                      if (CExecute.GetMachineState() == 3) result = "1"; else result = "0";
                  }

                  rsCommand = "CN=" + commandWord + ";CP=&&" + result + "&&";
                  rsCommand = CCommand.AddPacket(rsCommand, qn);
                  sender.SendText(client, rsCommand);     
        	   break;
                case CommandWordFlag.StartCode:
                case CommandWordFlag.ExecuteCode:
                case CommandWordFlag.RunMdi:
                case CommandWordFlag.RunScript:
                case CommandWordFlag.StartMacro:
                  if (!string.IsNullOrEmpty(commandParam))
                  {

                      // All five command words run the CP through StartCode.
                      result = CExecute.StartCode(commandParam).ToString();

                  }
                  else
                  {
                      if (CExecute.GetMachineState() == 3) result = "1"; else result = "0";
                  }

                  rsCommand = "CN=" + commandWord + ";CP=&&" + result + "&&";
                  rsCommand = CCommand.AddPacket(rsCommand, qn);
                  sender.SendText(client, rsCommand);     
        	   break;
                case CommandWordFlag.SetPhoenixG:
                case CommandWordFlag.SetVariable:
                case CommandWordFlag.SetParam:
                case CommandWordFlag.SetFeedRate:
                case CommandWordFlag.SetSpindleSpeed:
                case CommandWordFlag.SetFeedOverride:
                case CommandWordFlag.SetSpindleOverride:
                case CommandWordFlag.SetRapidOverride:
                case CommandWordFlag.SetWorkOffset:
                  if (!string.IsNullOrEmpty(commandParam))
                  {
                      // All nine set command words pass the CP unchanged to SetPhoenixG.
                      result = CExecute.SetPhoenixG(commandParam).ToString();
                  }
                  else
                  {
                      if (CExecute.GetMachineState() == 3) result = "1"; else result = "0";
                  }

                  rsCommand = "CN=" + commandWord + ";CP=&&" + result + "&&";
                  rsCommand = CCommand.AddPacket(rsCommand, qn);
                  sender.SendText(client, rsCommand);

                  break;
                case CommandWordFlag.GetPhoenixG:

                  // Unlike the action cases, an empty CP is passed through rather than replaced by
                  // a state query.
                  result = CExecute.GetPhoenixG(commandParam);
                  rsCommand = "CN=" + commandWord + ";CP=&&" + result + "&&";
                  rsCommand = CCommand.AddPacket(rsCommand, qn);
                  sender.SendText(client, rsCommand);

                  break;
                case CommandWordFlag.GetMultiPhoenixG:

                  result = CExecute.GetMultiPhoenixG(commandParam);
                  rsCommand = "CN=" + commandWord + ";CP=&&" + result + "&&";
                  rsCommand = CCommand.AddPacket(rsCommand, qn);
                  sender.SendText(client, rsCommand);

                  break;
                case CommandWordFlag.CallUI:
                  result = CExecute.CallUI(commandParam).ToString();
                  rsCommand = "CN=" + commandWord + ";CP=&&" + result + "&&";
                  rsCommand = CCommand.AddPacket(rsCommand, qn);
                  sender.SendText(client, rsCommand);
        	   break;
                case CommandWordFlag.GetCurMachineCoor://获取当前机械坐标系下的坐标
                    result = CExecute.GetCurMachineCoor(commandParam);
                    rsCommand = "CN=" + commandWord + ";CP=&&" + result + "&&";
                    rsCommand = CCommand.AddPacket(rsCommand, qn);
                    sender.SendText(client, rsCommand);
                    break;
                case CommandWordFlag.GetCurWorkCoor://获取当前工件坐标系下的坐标
                    result = CExecute.GetCurWorkCoor(commandParam);
                    rsCommand = "CN=" + commandWord + ";CP=&&" + result + "&&";
                    rsCommand = CCommand.AddPacket(rsCommand, qn);
                    sender.SendText(client, rsCommand);
                    break;
                case CommandWordFlag.GetCurWorkCoor_Ch1://获取当前工件坐标系下的坐标
                    result = CExecute.GetCurWorkCoor_Ch1(commandParam);
                    rsCommand = "CN=" + commandWord + ";CP=&&" + result + "&&";
                    rsCommand = CCommand.AddPacket(rsCommand, qn);
                    sender.SendText(client, rsCommand);
                    break;
                case CommandWordFlag.GetCurErrorWarningLog://获取当前错误警告日志
                    // This object, not the CP, is passed in, so any CP is ignored.
                    result = CExecute.GetCurErrorWarningLog(this);
                    rsCommand = "CN=" + commandWord + ";CP=&&" + result + "&&";
                    rsCommand = CCommand.AddPacket(rsCommand, qn);
                    sender.SendText(client, rsCommand);
                    break;
                case CommandWordFlag.GetDrillState://获取钻孔状态
                    result = CExecute.GetDrillState(commandParam);
                    rsCommand = "CN=" + commandWord + ";CP=&&" + result + "&&";
                    rsCommand = CCommand.AddPacket(rsCommand, qn);
                    sender.SendText(client, rsCommand);
                    break;
                case CommandWordFlag.GetPressPlateState://获取压板状态
                    // The CP is ignored.
                    result = CExecute.GetPressPlateState();
                    rsCommand = "CN=" + commandWord + ";CP=&&" + result + "&&";
                    rsCommand = CCommand.AddPacket(rsCommand, qn);
                    sender.SendText(client, rsCommand);
                    break;
            }
        }
        #region "日志监听"

        private void CaseLog(LogItem item)
        {
            // Items flagged "Inner" are skipped. The others are written as a single line, with the
            // markers -1- to -6- separating the fields.
            if (item.Flag != "Inner")
            {
                CLogHelper.InsTance.WriteLog("-1-" + item.Flag
                    + "-2-" + item.IsHistory
                    + "-3-" + item.Source + "-4-" + item.StateId + "-5-" + item.Type + "-6-" + item.Text);
            }
        }
        /// <summary>
        /// 发送日志到客户端,主要针对初始化过程中日志的输出发送。
        /// </summary>
        /// <param name="logMsg"></param>
        public static void SendLogToClient(string logMsg)
        {
            // Static, so it relies on svr having been created by a constructor. It returns at once
            // while no client is connected.
            if (svr.SessionCount <= 0)
                return;
            //循环用户端,并且输出日志
            string command = "CN=30001;CP=&&" + logMsg + "&&";
            // AddPacket is called without a qn, because this message answers no request.
            command = CCommand.AddPacket(command);
            try
            {
                // An exception from any send is swallowed, so logging never fails the caller, but
                // it also ends the loop for the remaining sessions.
                foreach (Session s in svr.SessionTable.Values)
                {
                    if (s != null)
                    {
                        svr.SendText(s, command);
                    }
                }
            }
            catch { }
        }
        #endregion
        #region "监听变量値"
        /// <summary>
        /// Created during field initialization, before the constructor body, so the constructor can
        /// subscribe to it and start it.
        /// </summary>
        public DispatcherTimer ReadTimer = new DispatcherTimer();
        private void readTimer_Tick(object sender, EventArgs e)
        {
            // Ticks are skipped while the previous poll is still running, so at most one
            // ReadMonitor runs at a time and a slow poll drops ticks instead of queueing them.
            if ((ReadThread != null) && (ReadThread.IsAlive)) return;
            ReadThread = new Thread(new ThreadStart(ReadMonitor));
            ReadThread.Start();
        }
        /// <summary>
        /// Assigned only in readTimer_Tick, on the dispatcher thread.
        /// </summary>
        public Thread ReadThread;
        /// <summary>
        /// 变化数据读取
        /// </summary>
        public void ReadMonitor()
        {
            // Runs on the worker thread. Because it returns while nobody is connected, OldValue is
            // not refreshed meanwhile, and a value that was unchanged before disconnection is not
            // resent to a newly connected client.
            if (svr.SessionCount <= 0)
                return;
            if (svr.MonitorCommands.Count <= 0)
                return;
            string str=string.Empty;
            string commandStr=string.Empty;
            foreach (CommandViewModel cc in svr.MonitorCommands)
            {
                str = CExecute.GetPhoenixG(cc.Expression).ToString();
                // OldValue starts out null, and Compare with a non-null string against null is
                // nonzero, so the first poll pushes every monitored value.
                if (string.Compare(str, cc.OldValue) != 0)
                {
                    // The push uses the monitor command's own Code as CN and carries no QN, since
                    // no request triggered it.
                    commandStr ="CN=" + cc.Code + ";CP=&&" + str + "&&";
                    commandStr = CCommand.AddPacket(commandStr);
                    foreach (Session s in svr.SessionTable.Values)
                    {
                        if (s != null)
                            svr.SendText(s, commandStr);
                    }
                }
                // OldValue is stored after every comparison, so the next change is measured
                // against the latest reading.
                cc.OldValue = str;         
            }
        }
        /// <summary>
        /// 主动发送TCP协议
        /// </summary>
        public void SendText(string msg)
        {
            // The message is sent exactly as given, with no AddPacket framing, so the caller must
            // frame it; empty messages are dropped.
            if (string.IsNullOrEmpty(msg))
                return;
            if (svr.SessionCount <= 0)
                return;
            foreach (Session s in svr.SessionTable.Values)
            {
                if (s != null)
                {
                    svr.SendText(s, msg);
                }
            }
        }
        #endregion
    }
}
