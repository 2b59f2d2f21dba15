using System;
using Bravevia.Phoenix.Messaging.Diagnostics;

namespace Bravevia.Phoenix.Messaging
{
    public class MQConfig
    {
        #region Constructors

        public MQConfig(EndPoint endPoint)
        {           
            // Loopback names the ipc channels of a server on this machine, the program's by default.
            if (endPoint.Type == ConnectionType.Loopback)
            {
                endPoint = new EndPoint { Type = ConnectionType.Ipc, Identity = string.IsNullOrEmpty(endPoint.Identity) ? LocalServer : endPoint.Identity };
            }

            switch (endPoint.Type)
            {
                case ConnectionType.Inproc:
                    this.RequestResponseAddress = $"inproc://requestresponseaddress-{endPoint.Identity}-{endPoint.Type}.inproc";
                    this.PubSubAddress = $"inproc://pubsubaddress-{endPoint.Identity}-{endPoint.Type}.inproc";
                    break;
                case ConnectionType.Ipc:
                    this.RequestResponseAddress = $"ipc://requestresponseaddress-{endPoint.Identity}-{endPoint.Type}.ipc";
                    this.PubSubAddress = $"ipc://pubsubaddress-{endPoint.Identity}-{endPoint.Type}.ipc";
                    break;
                case ConnectionType.TcpIp:
                    this.RequestResponseAddress = "tcp://" + endPoint.Identity;
                    this.PubSubAddress = "tcp://" + endPoint.Identity;
                    break;
                default:
                    // Any ConnectionType not named above throws here. Loopback never reaches this
                    // point because it was rewritten to Ipc.
                    throw new NotSupportedException($"类型{endPoint.Type}没有对应实现");
            }

            // The diagnostic channels are local ipc names even for Inproc and TcpIp endpoints, and
            // they still embed the endpoint's type, for example diagnosticaddress-a-TcpIp.ipc.
            this.DiagnosticPubSubAddress = $"ipc://diagnosticaddress-{endPoint.Identity}-{endPoint.Type}.ipc";
            this.DiagnosticRequestResponseAddress = $"ipc://diagnosticrequestresponseaddress-{endPoint.Identity}-{endPoint.Type}.ipc";

            // Example: Identity "a" over Ipc gives pubsubmessagea-Ipc, with no dash between the
            // prefix and the identity.
            this.PubSubTopic = $"pubsubmessage{endPoint.Identity}-{endPoint.Type}";
        }
        #endregion

        #region Internal Properties

        /// <summary>
        /// 诊断追踪的级别
        /// </summary>
        internal TracingLevel TracingLevel { get; set; } = TracingLevel.Off;
        #endregion

        #region Public Properties

        /// <summary>
        /// 发布通道的主题
        /// </summary>
        public string PubSubTopic { get; set; }

        /// <summary>
        /// 诊断通道
        /// </summary>
        public string DiagnosticPubSubAddress { get; internal set; }
        /// <summary>
        /// 诊断请求通道
        /// </summary>
        public string DiagnosticRequestResponseAddress { get; internal set; }

        /// <summary>
        /// 请求通道
        /// </summary>
        public string RequestResponseAddress { get; internal set; }

        /// <summary>
        /// 发布通道
        /// </summary>
        public string PubSubAddress { get; internal set; }
        #endregion

        #region Constants
        public const string DiagnosticTopic = "diagnostictopic";
        /// <summary>
        /// The identity of the program's server (CoreServer), where ClientLib connects.
        /// </summary>
        public const string LocalServer = "MELRORIXSVC";
        internal const int TimeOut = 2000;
        internal const int TimerIntervalMillSec = 1000;
        internal const int TickPerSecond = 1;

        //队列优先级的消息帧个数
        internal const  int MaxMessageFrame = 3;
        #endregion
    }
}
