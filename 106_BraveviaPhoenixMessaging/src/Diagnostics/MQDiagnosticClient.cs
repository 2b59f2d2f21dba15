/*
 * Connects to the diagnostic service over two sockets. A dealer socket tells the server when this
 * client arrives and when it leaves. A subscriber socket receives published diagnostic messages,
 * decodes them and raises them through DataReceived. Connect sets up both sockets, sends a
 * subtype-1 contact request and then starts the poller, which runs the subscriber callback on its
 * own thread. Dispose sends a subtype-2 request before it stops the poller and releases the
 * sockets and the matrix.
 */
using NetMQ;
using NetMQ.Sockets;
using System;
using System.Text;
using Bravevia.Phoenix.Messaging.Serializer;

namespace Bravevia.Phoenix.Messaging.Diagnostics
{
    internal class MQDiagnosticClient : IDiagnosticClient
    {
        private readonly DealerSocket clientSocket;
        private readonly IMatrix matrix;
        private readonly IMessageSerializer serializer;
        private readonly NetMQPoller subscriberPoller;
        private readonly SubscriberSocket subscriberSocket;
        private readonly ITracing tracing;
        /// <summary>
        /// Generated once per instance. Its UTF-8 bytes serve as both the dealer identity and the
        /// Token of every contact request, so the two always match for the life of the client.
        /// </summary>
        private readonly string clientSocketId = Guid.NewGuid().ToString();
        private readonly MQConfig mqConfig;

        public MQDiagnosticClient(MQConfig config, ITracing tracing, IMessageSerializer serializer, DealerSocket dealer, SubscriberSocket subscriberSocket,
            NetMQPoller poller, IMatrix matrix)
        {
            mqConfig = config;
            this.tracing = tracing;
            this.serializer = serializer;
            this.subscriberSocket = subscriberSocket;
            subscriberPoller = poller;
            this.matrix = matrix;
            clientSocket = dealer;
        }

        /// <summary>
        ///     收到数据的事件
        /// </summary>
        public event EventHandler<PubMessage> DataReceived;

        /// <summary>
        ///     连接到服务端
        /// </summary>
        /// <param name="requestAddress">请求地址</param>
        /// <param name="diaAddress">订阅地址（主题）</param>
        public void Connect(string requestAddress, string diaAddress)
        {
            clientSocket.Options.SetTcpKeepAlive();
            // The identity is set before Connect because ZeroMQ applies a socket's routing
            // identity when the connection is made.
            clientSocket.Options.Identity = Encoding.UTF8.GetBytes(clientSocketId);
            clientSocket.Connect(requestAddress);

            subscriberSocket.Connect(diaAddress);

            subscriberSocket.ReceiveReady += SubscriberSocket_ReceiveReady;
            subscriberSocket.Subscribe("diagnostictopic", Encoding.UTF8);
            subscriberPoller.Add(subscriberSocket);

            // Contact type 1 announces this client; Dispose sends type 2. The server receives the
            // number as the SubType string.
            ContactServer(1);
            subscriberPoller.RunAsync();
        }

        public void Connect()
        {
            Connect(mqConfig.DiagnosticRequestResponseAddress, mqConfig.DiagnosticPubSubAddress);
        }


        /// <summary>
        ///     释放客户端资源
        /// </summary>
        public void Dispose()
        {
            // The departure notice is sent first, while the dealer socket is still open.
            ContactServer(2);
            subscriberPoller.Stop();
            subscriberPoller.Remove(subscriberSocket);
            subscriberPoller?.Dispose();
            subscriberSocket?.Dispose();
            clientSocket?.Dispose();
            matrix?.Dispose();
        }

        private void SubscriberSocket_ReceiveReady(object sender, NetMQSocketEventArgs e)
        {
            try
            {
                var mltMsg = e.Socket.ReceiveMultipartMessage(4);

                // Only frame 2 is decoded as the payload. Errors from decoding or from
                // DataReceived handlers are logged and counted here and not rethrown, so they stay
                // inside this callback.
                var pm = serializer.Decode<DiagnosticsPubMessage>(mltMsg[2].Buffer);

                tracing.Trace($"Client get published message {mltMsg}");

                DataReceived?.Invoke(this, pm);
            }
            catch (Exception ex)
            {
                tracing.Error("[内核通信-诊断客户端-订阅消息-SubscriberSocket_ReceiveReady]:" + ex.StackTrace, ex);
                matrix.RecordClientError();
            }
        }

        private void ContactServer(int contactType)
        {
            var msg = new NetMQMessage(4);
            // An empty delimiter frame comes before the encoded payload, so the message has two
            // frames.
            msg.AppendEmptyFrame();
            msg.Append(new NetMQFrame(serializer.Encode(new SubDiagnosticReqMessage
            {
                SubType = contactType.ToString(),
                Token = Encoding.UTF8.GetBytes(clientSocketId)
            })));
            // The result of TrySend is discarded. If the message cannot be queued within 200 ms it
            // is dropped, so Connect and Dispose wait at most that long on this step.
            clientSocket.TrySendMultipartMessage(TimeSpan.FromMilliseconds(200), msg);
        }
    }
}
