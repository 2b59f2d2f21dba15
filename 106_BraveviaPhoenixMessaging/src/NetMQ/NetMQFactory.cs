/*
 * Builds the NetMQ server, client and diagnostics objects for one endpoint. The configuration,
 * protobuf serializer, diagnostics matrix and tracing are created once in the constructor, and
 * every object this factory makes receives those same instances. As a result, message
 * registrations on the serializer and errors counted in the matrix are shared by all of them.
 */
using NetMQ;
using NetMQ.Sockets;
using ProtoBuf.Meta;
using Bravevia.Phoenix.Messaging.Diagnostics;
using Bravevia.Phoenix.Messaging.Serializer;

namespace Bravevia.Phoenix.Messaging.NetMQ
{
    /// <summary>
    /// Messaging over NetMQ sockets for the Ipc and TcpIp endpoints: a router/publisher server and a
    /// dealer/subscriber client, each end with its own protobuf model.
    /// </summary>
    internal class NetMQFactory : IMessagingFactory
    {
        private readonly MQConfig mqConfig;
        private readonly IMessageSerializer serializer;
        private readonly IMatrix matrix;
        private readonly ITracing tracing;
        private readonly bool hasMonitor;

        internal NetMQFactory(EndPoint endPoint, bool hasMonitor = false)
        {
            this.hasMonitor = hasMonitor;
            mqConfig = new MQConfig(endPoint);
            // A fresh RuntimeTypeModel gives this factory its own protobuf model, so types
            // registered here do not reach the serializers of other factories.
            serializer = new ProtobufSerializer(RuntimeTypeModel.Create());
            // The matrix wraps a diagnostic server built on the same config and serializer.
            // CreateMQDiagnosticServer returns a different instance.
            matrix = new Matrix(new MQDiagnosticServer(mqConfig, serializer));
            tracing = new TracingConsole(mqConfig.TracingLevel);
            serializer.RegisterMessages();
        }

        public IMQServer CreateServer()
        {
            // Every call builds a new server with its own router, publisher, poller, queues and
            // timer.
            return new NetMQMonitoredServer(mqConfig, tracing, serializer, matrix, new RouterSocket(), new NetMQPoller(),
                new PublisherSocket(), new NetMQQueue<PubMessage>(), new NetMQQueue<ReqMessage>(),
                new NetMQTimer(MQConfig.TimerIntervalMillSec));
        }

        /// <summary>
        /// With hasMonitor the client raises Connected/DisConnected for its subscription link.
        /// </summary>
        public IMQClient CreateClient()
        {
            // The client creates its own dealer and subscriber sockets, unlike the diagnostics
            // client, whose sockets are passed in here.
            return new NetMQMonitoredClient(mqConfig, tracing, serializer, matrix, hasMonitor);
        }

        public IDiagnosticClient CreateMQDiagnosticClient()
        {
            return new MQDiagnosticClient(mqConfig, tracing, serializer, new DealerSocket(), new SubscriberSocket(),
                new NetMQPoller(), matrix);
        }

        public IDiagnosticServer CreateMQDiagnosticServer()
        {
            return new MQDiagnosticServer(mqConfig, serializer);
        }
    }
}
