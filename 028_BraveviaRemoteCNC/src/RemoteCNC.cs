/*
 * Wraps a TCP client that sends numbered text commands to a remote server and waits for a reply
 * carrying the same number. Each public command method clears the shared reply fields. It then
 * builds a "CN=<number>;CP=&&<content>&&" string, frames it with CCommand.AddPacket and sends it
 * through SendCommand. The client's receive event runs ProRecvData, which stores the framed reply
 * in RecvMsg and its CP payload in ExecutionResult. Meanwhile the sender polls RecvMsg up to
 * TcpVar.WaitSleepCount times, sleeping TcpVar.WaitSleepTime between checks. All command methods
 * share these fields, so a command started before another finishes clears the first one's reply
 * state.
 */
using System;
using System.Linq;
using System.Timers;
using Bravevia.Tcp;
namespace Bravevia.RemoteCNC
{
    public class RemoteCNC
    {
        /// <summary>
        /// Reset to false at the start of each command method, and set to true only when a reply
        /// with the matching CN number shows up during the polling loop.
        /// </summary>
        public bool ExecutionOk = false;

        /// <summary>
        /// Written by ProRecvData on the client's receive event and read by the polling loops, so
        /// it links the two threads; command methods set it to "" before sending.
        /// </summary>
        public string RecvMsg = string.Empty;
        /// <summary>
        /// Holds the text between "CP=&amp;&amp;" and the next "&amp;&amp;" of the last reply, or
        /// "" when the reply had no such part.
        /// </summary>
        public string ExecutionResult = string.Empty;
        /// <summary>
        /// Created by ServerInitial, which both constructors call, so it is set before any other
        /// member can use it.
        /// </summary>
        private TcpCli cli;
        private string serverIP = "127.0.0.1";
        private int serverPort = 9000;
        /// <summary>
        /// A new address is only used at the next Connect call, made from StartConnect or the
        /// reconnect timer; an open connection is left as it is.
        /// </summary>
        public string ServerIP
        {
            get
            {
                return serverIP;
            }
            set
            {
                serverIP = value;
            }
        }
        public int ServerPort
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
        public bool IsConnected
        {
            get
            {
                return cli.IsConnected;
            }
        }
        /// <summary>
        /// Uses the same defaults as the field initializers, then builds the client and timer.
        /// </summary>
        public RemoteCNC()
        {
            serverIP = "127.0.0.1";
            serverPort = 9000;
            ServerInitial();
        }
        public RemoteCNC(string serverIP, int serverPort)
        {
            this.serverIP = serverIP;
            this.serverPort = serverPort;
            ServerInitial();
        }
        /// <summary>
        /// Sets up a client with a default-encoding coder and a resolver that splits incoming data
        /// on TcpVar.CommandEndTag, then hooks its events; the timer is created stopped and only
        /// runs once IsAutoConnect is set to true.
        /// </summary>
        private void ServerInitial()
        {
            cli = new TcpCli(new Coder(Coder.EncodingMothord.Default), "D:\\");
            cli.Resovlver = new DatagramResolver(TcpVar.CommandEndTag);
            cli.ConnectedServer += new NetEvent(Cli_ConnectedServer);
            cli.DisConnectedServer += new NetEvent(Cli_DisConnectedServer);
            cli.ReceivedDatagram += new NetEvent(Cli_ReceivedDatagram);
            timer = new Timer();
            timer.Interval = 1000;
            timer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
        }
        private Timer timer;
        /// <summary>
        /// System.Timers.Timer raises this on a thread-pool thread about once a second, and it
        /// reconnects only while auto-reconnect is on and the link is down.
        /// </summary>
        void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if(isAutoConnect==true)
            if (cli.IsConnected == false)
            {
                cli.Connect(serverIP, serverPort);
            }
        }
        /// <summary>
        /// Connects only if not already connected, then waits a fixed TcpVar.WaitSleepTime before
        /// reading the state, so the result shows whether the connection came up within that pause.
        /// </summary>
        public bool StartConnect()
        {
            if (cli.IsConnected == false)
            {
                cli.Connect(serverIP, serverPort);
            }
            System.Threading.Thread.Sleep(TcpVar.WaitSleepTime);
            return cli.IsConnected;
        }
        private bool isAutoConnect = false;
        //是否自动重连
        public bool IsAutoConnect
        {
            get
            {
                return isAutoConnect;
            }
            set
            {
                isAutoConnect = value;
                // Turning auto-reconnect on starts the one-second reconnect checks; turning it off
                // stops them.
                if (value == false)
                {
                    timer.Stop();
                }
                else
                {
                    timer.Start();
                }

            }

        }
        /// <summary>
        /// Returns the connection state after a fixed wait, so false means the close took effect;
        /// if IsAutoConnect is still true, the timer will reconnect on its next tick.
        /// </summary>
        public bool CloseConnect()
        {
            cli.Close();
            System.Threading.Thread.Sleep(TcpVar.WaitSleepTime);
            return cli.IsConnected;
        }
        void Cli_ReceivedDatagram(object sender, NetEventArgs e)
        {
            // Takes the whole datagram text (start 0, full length) and parses it into RecvMsg and
            // ExecutionResult.
            string item = e.Client.Datagram.Substring(0, e.Client.Datagram.Length);
            ProRecvData(item);
        }
        void Cli_DisConnectedServer(object sender, NetEventArgs e)
        {

        }

        void Cli_ConnectedServer(object sender, NetEventArgs e)
        {

        }
        /// <summary>
        /// 发送指令
        /// </summary>
        /// <param name="inputParam"></param>
        /// <returns></returns>
        private bool SendCommand(string inputParam,ref string msg)
        {
            // Fails at once with a message when not connected, without trying to send.
            if (cli.IsConnected == false)
            {
                msg = "通讯未连接，请检查";
                return false;
            }
            // Any exception thrown by SendText becomes a false result, with the exception text
            // placed in msg.
            try
            {
                cli.SendText(inputParam);

            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return false;
            }
            return true;
        }
        /// <summary>
        /// 获取凤凰NCGPS
        /// </summary>
        /// <param name="content"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool GetPhoenixG(string content, ref string msg)
        {
            // Clearing these first keeps a reply left over from an earlier command from being
            // taken as this one's answer.
            ExecutionOk = false;
            RecvMsg = "";
            ExecutionResult = "";
            // For example, content " X1 " becomes "CN=20001;CP=&&X1&&" before framing, because the
            // content is trimmed.
            string sendcommand = "CN=" + 20001.ToString() + ";CP=&&" + content.Trim() + "&&";
            sendcommand = CCommand.AddPacket(sendcommand);
            bool sendresult = SendCommand(sendcommand, ref msg);
            // Waits at most WaitSleepCount × WaitSleepTime in total; the loop runs even when the
            // send failed, and then it simply times out.
            for (int i = 0; i < TcpVar.WaitSleepCount; i++)
            {
                if (RecvMsg != null)
                {
                    if (RecvMsg.Contains("CN=" + 20001.ToString()) == true)
                    {
                        ExecutionOk = true;
                        break;
                    }
                }
                System.Threading.Thread.Sleep(TcpVar.WaitSleepTime);
            }
            // msg gets the reply's CP payload, which replaces any text SendCommand wrote; it is ""
            // when no reply came.
            msg = ExecutionResult;
            // True only when the send succeeded and a reply with number 20001 arrived in time.
            return sendresult && ExecutionOk;
        }
        /// <summary>
        /// 设置凤凰NCGPS
        /// </summary>
        /// <param name="content"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool SetPhoenixG(string content, ref string msg)
        {
            ExecutionOk = false;
            RecvMsg = "";
            ExecutionResult = "";
            // Same send-and-poll pattern as GetPhoenixG, but it uses command number 10049 for both
            // the request and the reply match.
            string sendcommand = "CN=" + 10049.ToString() + ";CP=&&" + content.Trim() + "&&";
            sendcommand = CCommand.AddPacket(sendcommand);
            bool sendresult = SendCommand(sendcommand, ref msg);
            for (int i = 0; i < TcpVar.WaitSleepCount; i++)
            {
                if (RecvMsg != null)
                {
                    if (RecvMsg.Contains("CN=" + 10049.ToString()) == true)
                    {
                        ExecutionOk = true;
                        break;
                    }
                }
                System.Threading.Thread.Sleep(TcpVar.WaitSleepTime);
            }
            msg = ExecutionResult;
            return sendresult && ExecutionOk;
        }
        /// <summary>
        /// 获取数控系统MelroRix错误信息
        /// </summary>
        /// <param name="errorLog">错误信息</param>
        /// <param name="msg">执行结果</param>
        /// <returns></returns>
        public bool GetMelroRixErrorLog(ref string errorLog, ref string msg)
        {
            ExecutionOk = false;
            RecvMsg = "";
            ExecutionResult = "";
            // Sends an empty CP part, "CN=20015;CP=&&&&", since this command takes no content.
            string sendcommand = "CN=" + 20015.ToString() + ";CP=&&&&";
            sendcommand = CCommand.AddPacket(sendcommand);
            bool sendresult = SendCommand(sendcommand, ref msg);
            for (int i = 0; i < TcpVar.WaitSleepCount; i++)
            {
                if (RecvMsg != null)
                {
                    if (RecvMsg.Contains("CN=" + 20015.ToString()) == true)
                    {
                        ExecutionOk = true;
                        break;
                    }
                }
                System.Threading.Thread.Sleep(TcpVar.WaitSleepTime);
            }
            // The reply payload goes to errorLog instead, so msg is only written by SendCommand
            // when the send fails.
            errorLog = ExecutionResult;
            return sendresult && ExecutionOk;
        }
        /// <summary>
        /// 调用脚本
        /// </summary>
        /// <param name="content">D:\APP\OEM\Custom\Customdll\File\CallScripts.txt</param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool CallScripts(string content, ref string msg)
        {
            ExecutionOk = false;
            RecvMsg = "";
            ExecutionResult = "";
            // Command number 10047 is used both to build the request and to pick out the reply.
            string sendcommand = "CN=" + 10047.ToString() + ";CP=&&" + content.Trim() + "&&";
            sendcommand = CCommand.AddPacket(sendcommand);
            bool sendresult = SendCommand(sendcommand, ref msg);
            for (int i = 0; i < TcpVar.WaitSleepCount; i++)
            {
                if (RecvMsg != null)
                {
                    if (RecvMsg.Contains("CN=" + 10047.ToString()) == true)
                    {
                        ExecutionOk = true;
                        break;
                    }
                }
                System.Threading.Thread.Sleep(TcpVar.WaitSleepTime);
            }
            msg = ExecutionResult;
            return sendresult && ExecutionOk;
        }
        /// <summary>
        /// 调用指令
        /// </summary>
        /// <param name="content">m09</param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool CallTarget(string content, ref string msg)
        {
            ExecutionOk = false;
            RecvMsg = "";
            ExecutionResult = "";
            // Command number 10048 is used both to build the request and to pick out the reply.
            string sendcommand = "CN=" + 10048.ToString() + ";CP=&&" + content.Trim() + "&&";
            sendcommand = CCommand.AddPacket(sendcommand);
            bool sendresult = SendCommand(sendcommand, ref msg);
            for (int i = 0; i < TcpVar.WaitSleepCount; i++)
            {
                if (RecvMsg != null)
                {
                    if (RecvMsg.Contains("CN=" + 10048.ToString()) == true)
                    {
                        ExecutionOk = true;
                        break;
                    }
                }
                System.Threading.Thread.Sleep(TcpVar.WaitSleepTime);
            }
            msg = ExecutionResult;
            return sendresult && ExecutionOk;
        }
        /// <summary>
        ///内部循环启动 
        /// </summary>
        /// <param name="content">内容项</param>
        /// <param name="msg">执行结果</param>
        /// <returns></returns>
        public bool StartCode(string content, ref string msg)
        {
            ExecutionOk = false;
            RecvMsg = "";
            ExecutionResult = "";
            // Command number 10200 is used both to build the request and to pick out the reply.
            string sendcommand = "CN=" + 10200.ToString() + ";CP=&&" + content.Trim() + "&&";
            sendcommand = CCommand.AddPacket(sendcommand);
            bool sendresult = SendCommand(sendcommand, ref msg);
            for (int i = 0; i < TcpVar.WaitSleepCount; i++)
            {
                if (RecvMsg != null)
                {
                    if (RecvMsg.Contains("CN=" + 10200.ToString()) == true)
                    {
                        ExecutionOk = true;
                        break;
                    }
                }
                System.Threading.Thread.Sleep(TcpVar.WaitSleepTime);
            }
            msg = ExecutionResult;
            return sendresult && ExecutionOk;
        }
        /// <summary>
        /// 调用脚本中的语句块
        /// </summary>
        /// <param name="content">A(XXX)</param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool CallScriptCommands(string content, ref string msg)
        {
            ExecutionOk = false;
            RecvMsg = "";
            ExecutionResult = "";
            // Command number 10201 is used both to build the request and to pick out the reply.
            string sendcommand = "CN=" + 10201.ToString() + ";CP=&&" + content.Trim() + "&&";
            sendcommand = CCommand.AddPacket(sendcommand);
            bool sendresult = SendCommand(sendcommand, ref msg);
            for (int i = 0; i < TcpVar.WaitSleepCount; i++)
            {
                if (RecvMsg != null)
                {
                    if (RecvMsg.Contains("CN=" + 10201.ToString()) == true)
                    {
                        ExecutionOk = true;
                        break;
                    }
                }
                System.Threading.Thread.Sleep(TcpVar.WaitSleepTime);
            }
            msg = ExecutionResult;
            return sendresult && ExecutionOk;
        }

        #region 数据接收处理
        /// <summary>
        /// 数据接收处理
        /// </summary>
        /// <param name="recMsg"></param>
        /// <returns></returns>
        private bool ProRecvData(string recMsg)
        {
            // ExecutionResult is cleared first, so a message with no complete frame leaves it ""
            // while RecvMsg keeps its previous value.
            bool result = false;
            ExecutionResult = "";
            int datastart = 0;
            int dataend = 0;
            // Both tags are searched from the start of the message, so only the first start tag
            // and the first end tag are used.
            datastart = recMsg.IndexOf(TcpVar.CommandFirstTag);
            dataend = recMsg.IndexOf(TcpVar.CommandEndTag);
            if (datastart >= 0 && dataend >= 0)
            {
                // The length keeps two characters past the end-tag index, so the frame includes a
                // two-character end tag; for a start at 0 and an end tag at 30, the frame is 32
                // characters long.
                string CompleteCommand = recMsg.Substring(datastart, dataend - datastart + 2);
                datastart = CompleteCommand.IndexOf("CP=");
                // The search starts 5 characters after "CP=" to skip "CP=&&"; in
                // "CN=20001;CP=&&OK&&", "CP=" is at 9, the search from 14 finds "&&" at 16, and
                // the payload is Substring(14, 2) = "OK".
                dataend = CompleteCommand.IndexOf("&&", datastart + 5);
                string CP = "";
                if (datastart >= 0 && dataend >= 0)
                {
                    CP = CompleteCommand.Substring(datastart + 5, dataend - datastart - 5);
                }
                // RecvMsg gets the whole frame, CN included, because the polling loops look for
                // "CN=<number>" in it.
                RecvMsg = CompleteCommand;
                ExecutionResult = CP;
                result = true;
            }
            return result;
        }
        #endregion
    }
}
