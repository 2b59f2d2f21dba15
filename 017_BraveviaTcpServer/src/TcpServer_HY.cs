/*
 * Adds a framed command protocol on top of the TcpServer base, with the server sending Read and
 * Write commands to clients. Outgoing commands are built as type, a DataLenght field and the
 * content, joined by the mid tag and wrapped in first and end tags. Incoming replies are cut out
 * between those tags and split on the mid tag. Their key=value fields go into ReceiveParas and are
 * mapped through TcpConfig onto Phoenix object paths. Read blocks, polling ReceiveParas until a
 * matching reply arrives or the poll count runs out. Extra handlers on svr keep ClientConnection
 * current and are removed by Dispose.
 */
using System;
using System.Collections.Generic;
using Bravevia.Phoenix.Framework;
using Bravevia.Tcp;
using System.Linq;
using Bravevia.TcpConfig;
using System.Threading;

namespace Bravevia.TcpServer
{
    /// <summary>
    /// 读写模式，始终是服务器端发起
    /// 数据格式：{#Write#Add=1000#Data=11#}
    /// </summary>
    public class TcpServer_HY : TcpServer
    {
        /// <summary>
        /// true 操作成功，false 失败
        /// </summary>
        public bool Result { get; set; }

        /// <summary>
        /// Set true on any client connect and false on any close, so with several clients it
        /// reflects only the latest event.
        /// </summary>
        public bool ClientConnection { get; set; }

        /// <summary>
        /// Keys from received replies, in arrival order; Read replaces it with a new list before
        /// each request.
        /// </summary>
        private List<string> ReceiveParas = new List<string>();

        /// <summary>
        /// Wait in milliseconds between Read polls; with Frequency at 200, Read waits at most about
        /// 200 × 5 = 1000 ms.
        /// </summary>
        public int Time { get; set; } = 5;

        public int Frequency { get; set; } = 200;

        public TcpServer_HY()
        {
            // These handlers are added alongside those of the base class; Dispose removes them
            // again.
            svr.ClientConn += Svr_ClientConn;
            svr.ClientClose += Svr_ClientClose;
        }

        private void Svr_ClientClose(object sender, NetEventArgs e)
        {
            ClientConnection = false;
        }

        private void Svr_ClientConn(object sender, NetEventArgs e)
        {
            ClientConnection = true;
        }

        public bool CloseAllClient
        {
            set
            {
                if(value)
                {
                    svr.CloseAllClient();
                }
            }
        }

        public string Write
        {
            set
            {
                if(!string.IsNullOrEmpty(value))
                {
                    SendText("Write", value);
                }
            }
        }

        public string Read
        {
            set
            {
                // Result and ReceiveParas are reset before the send so that keys from an earlier
                // reply cannot satisfy this request.
                Result = false;
                ReceiveParas = new List<string>();
                if(!string.IsNullOrEmpty(value))
                {
                    SendText("Read", value);
                }
                var tempReads = value.Split(new string[] { TcpVar.CommandMidTag }, StringSplitOptions.None);
                int i = 0;
                for(; i < Frequency; i++)
                {
                    if(ReceiveParas.Count > 0)
                    {
                        // Succeeds when the first key collected from a reply equals the part of
                        // the request before its first mid tag; later keys are not checked.
                        if(tempReads[0] == ReceiveParas[0])
                        {
                            Result = true;
                            break;
                        }
                    }
                    Thread.Sleep(Time);
                }
                // The logged count equals Frequency when the loop ran out without a match.
                CLogHelper.InsTance.WriteLog(i + "," + value + "," + Result);
            }
        }

        public string FastRead
        {
            set
            {
                if(!string.IsNullOrEmpty(value))
                {
                    // Sends a Read command without resetting Result or ReceiveParas and without
                    // waiting for a reply.
                    SendText("Read", value);
                }
            }
        }
        /// <summary>
        /// 处理消息数据
        /// 组装数据包
        /// </summary>
        private static string AddPacket_HY(string str)
        {
            return TcpVar.CommandFirstTag + TcpVar.CommandMidTag + str + 
                TcpVar.CommandMidTag + TcpVar.CommandEndTag;
        }

        /// <param name="type">命令类型</param>
        /// <param name="content">命令内容</param>
        private void SendText(string type, string content)
        {
            // The length counts characters of content only. Example: type "Write" and content
            // "Add=1000" give Write, mid tag, DataLenght=8, mid tag, Add=1000 before framing.
            string strTemp = type + TcpVar.CommandMidTag +
                "DataLenght=" + content.Length.ToString() + TcpVar.CommandMidTag +
                content;
            strTemp = AddPacket_HY(strTemp);
            SendText(strTemp);
        }

        /// <summary>
        /// 收到数据后处理
        /// </summary>
        protected override void ProRecvData(Session client, TcpSvr sender, string recMsg)
        {
            int frontTag = 0;
            int afterTag = 0;
            frontTag = recMsg.IndexOf(TcpVar.CommandFirstTag);
            afterTag = recMsg.IndexOf(TcpVar.CommandEndTag);
            if(frontTag >= 0 && afterTag >= 0)
            {
                // Keeps the text from the first start tag through the end of the first end tag,
                // dropping anything around it.
                string validRecMsg = recMsg.Substring(frontTag, afterTag - frontTag + TcpVar.CommandEndTag.Length);
                //#READ#DataLength=20#Add=1000#Data=11#
                var tempRMs = validRecMsg.Split(new string[] { TcpVar.CommandMidTag }, StringSplitOptions.None);
                Dictionary<string, string> dicCommands = new Dictionary<string, string>();
                if(tempRMs.Length >= 5)
                {
                    // Segments 0 to 2 and the last one are skipped, so only the fields between
                    // them are read. Fields without exactly one "=" are ignored, and a key that
                    // repeats within one reply makes Dictionary.Add throw.
                    for(int i = 3; i <= tempRMs.Length - 2; i++)
                    {
                        var para = tempRMs[i];
                        var tempValues = para.Split(new string[] { "=" }, StringSplitOptions.None);
                        if(tempValues.Length == 2)
                        {
                            dicCommands.Add(tempValues[0], tempValues[1]);
                            ReceiveParas.Add(tempValues[0]);
                        }
                    }
                    //处理配置命令
                    ConfigCommand(client, sender,dicCommands);
                    CLogHelper.InsTance.WriteLog(client.ID + " " + validRecMsg);
                }
                else
                {
                    CLogHelper.InsTance.WriteLog(client.ID + " AbnormalReception：" + validRecMsg);
                }
            }
        }

        private void ConfigCommand(Session client, TcpSvr sender, Dictionary<string, string> commandParam)
        {
            foreach(var messageItem in TcpConfig.TcpConfig.Instance.ConnClientModes)
            {
                foreach(var command in commandParam.Keys)
                {
                    // For each received key, only the first config entry in each mode whose GParh
                    // equals it is used.
                    var paramConfig = messageItem.Value.Where(it => it.GParh == command).FirstOrDefault();
                    if(paramConfig != null)
                    {
                        var tempType = paramConfig.Type;
                        var gparh = paramConfig.RealGParh;
                        // A path that starts with neither "Phoenix.G." nor "#" gets "#" in front
                        // before it is set.
                        if(!gparh.StartsWith("Phoenix.G.") && !gparh.StartsWith("#"))
                        {
                            gparh = "#" + gparh; 
                        }
                        // The received string is converted by the entry's Type, then set on the
                        // resulting path through Phoenix.TrySetObject.
                        var tempValue = TcpConfig.TcpConfig.GetDefaultValue(tempType, commandParam[command]);
                        var setResult=Phoenix.Framework.Phoenix.TrySetObject(gparh, tempValue);                    
                    }
                }
            }
        }

        public void Dispose()
        {
            svr.ClientConn -= Svr_ClientConn;
            svr.ClientClose -= Svr_ClientClose;
        }
    }

}
