/*
 * Turns diagnostic publishing on and off by remote request and sends diagnostic messages to
 * subscribers. A router socket receives control requests once the first Connect call binds it to
 * the configured request-response address and starts a background poller. A request whose third
 * frame decodes to a SubDiagnosticReqMessage with SubType "1" sets Enabled and binds the publisher
 * socket, and SubType "2" clears Enabled and unbinds it. Publish and PublishAsync send through
 * that publisher, giving messages a default token first. Enabled and IsConnected are shared state
 * that callers such as the metrics collector read.
 */
using NetMQ;
using NetMQ.Sockets;
using Bravevia.Phoenix.Messaging.Serializer;
using System;
using System.Threading.Tasks;
using System.Text;

namespace Bravevia.Phoenix.Messaging.Diagnostics
{
    /// <summary>
    /// 消息性能监控诊断服务
    /// </summary>
    internal sealed class MQDiagnosticServer : IDiagnosticServer
    {
        /// <summary>
        /// Set only by remote control requests here; the metrics collector reads it to decide
        /// whether to record anything.
        /// </summary>
        public bool Enabled { get; set; }
        /// <summary>
        /// True between a Connect that bound the publisher and the next Disconnect, so Bind and
        /// Unbind are not repeated.
        /// </summary>
        public bool IsConnected { get; set; }

        private readonly IMessageSerializer serializer;
        private readonly NetMQSocket receiver;
        private readonly NetMQPoller communicatePoller;
        private readonly PublisherSocket diagnosticPublisher;
        private readonly MQConfig mqConfig;

        /// <summary>
        /// Last address passed to Connect; Disconnect unbinds this address.
        /// </summary>
        private string address;

        /// <summary>
        /// Initializes a new instance of the <see cref="MQDiagnosticServer"/> class.
        /// </summary>
        /// <param name="serializer">解码</param>
        internal MQDiagnosticServer(MQConfig config, IMessageSerializer serializer)
        {
            mqConfig = config;
            this.serializer = serializer;

            diagnosticPublisher = new PublisherSocket();
            receiver = new RouterSocket();
            // The handler runs on the poller's thread once Connect has added the receiver to the
            // poller, so no control request is read before the first Connect.
            receiver.ReceiveReady += ReceiverOnReceiveReady;
            communicatePoller = new NetMQPoller();
        }

        private void ReceiverOnReceiveReady(object sender, NetMQSocketEventArgs e)
        {
            if (!e.IsReadyToReceive)
                return;

            // A RouterSocket puts the sender's identity frame first; the serialized request is
            // read from the third frame, so incoming messages need at least three frames.
            var receivedTopic = e.Socket.ReceiveMultipartMessage();
            var receiveData = receivedTopic[2].Buffer;
            var receiveMessage = serializer.Decode<ReqMessage>(receiveData);

            var diagnosticReqMessage = receiveMessage as SubDiagnosticReqMessage;
            if (diagnosticReqMessage == null)
                return;

            // Any other SubType value leaves both the flag and the binding unchanged.
            switch (diagnosticReqMessage.SubType)
            {
                case "1":
                    Enabled = true;
                    Connect();
                    break;
                case "2":
                    Enabled = false;
                    Disconnect();
                    break;
            }
        }

        /// <summary>
        /// The first call binds the router and starts the poller; later calls skip this because the
        /// poller is already running, and only the publisher part runs.
        /// </summary>
        public void Connect(string address)
        {
            if (!communicatePoller.IsRunning)
            {
                receiver.Bind(mqConfig.DiagnosticRequestResponseAddress);
                communicatePoller.Add(receiver);
                communicatePoller.RunAsync();
            }

            this.address = address;
            if (IsConnected)
                return;
            diagnosticPublisher.Bind(address);
            IsConnected = true;
        }

        public void Connect()
        {
            Connect(mqConfig.DiagnosticPubSubAddress);
        }

        /// <summary>
        /// Only the publisher is unbound; the router and poller keep running, so a later "1"
        /// request can enable publishing again.
        /// </summary>
        public void Disconnect()
        {
            if (!IsConnected)
                return;
            diagnosticPublisher.Unbind(address);
            IsConnected = false;
        }

        /// <summary>
        /// 异步发送.
        /// </summary>
        /// <param name="message">消息.</param>
        /// <returns>
        /// <see cref="Task"/>.
        /// </returns>
        public async Task PublishAsync(DiagnosticsPubMessage message)
        {
            CheckPublishDiagnosticToken(message);
            await diagnosticPublisher.SendAsync(message, serializer).ConfigureAwait(false);
        }

        /// <summary>
        /// 发送.
        /// </summary>
        /// <param name="message">消息.</param>
        public void Publish(DiagnosticsPubMessage message)
        {
            CheckPublishDiagnosticToken(message);
            diagnosticPublisher.Send(message, serializer);
        }

        /// <summary>
        /// The poller is stopped before the sockets it polls are removed and disposed.
        /// </summary>
        public void Dispose()
        {
            if (communicatePoller.IsRunning)
            {
                communicatePoller.Stop();
            }
            communicatePoller.Remove(receiver);
            communicatePoller?.Dispose();
            receiver?.Dispose();
            diagnosticPublisher?.Dispose();
        }

        /// <summary>
        /// A default topic token is filled in only when the caller set none, so an explicit token
        /// is kept.
        /// </summary>
        private static void CheckPublishDiagnosticToken(DiagnosticsPubMessage message)
        {
            if (message.Token == null)
            {
                message.Token = Encoding.UTF8.GetBytes("diagnostictopic");
            }
        }
    }
}
