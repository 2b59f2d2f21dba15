/*
 * Builds the in-process direct-channel messaging parts around one shared configuration, protobuf
 * serializer and metrics collector. The constructor creates these once, with console tracing
 * turned off. CreateServer makes a DirectChannelServerCustomScheduler and stores it in a static
 * field, which CreateClient passes to each new client, so CreateServer must run before
 * CreateClient. The diagnostic client and server factories reuse the same config and serializer.
 */
using System.Data;
using NetMQ;
using NetMQ.Sockets;
using ProtoBuf.Meta;
using Bravevia.Phoenix.Messaging.Diagnostics;
using Bravevia.Phoenix.Messaging.Serializer;

namespace Bravevia.Phoenix.Messaging.DirectChannel
{
	internal class DirectChannelFactory : IMessagingFactory
	{
		private readonly IMessageSerializer serializer;
		private readonly MQConfig mqConfig;
		private readonly Diagnostics.IMatrix matrix;
		private readonly ITracing clientTracing;

		/// <summary>
		/// The field is static, so it is shared by every factory instance; the most recent
		/// CreateServer call decides which server new clients use.
		/// </summary>
		private static IMQServer mqServer;

		internal DirectChannelFactory(EndPoint endPoint)
		{
			mqConfig = new MQConfig(endPoint) { TracingLevel = TracingLevel.Off };
			var model = RuntimeTypeModel.Create();
			serializer = new ProtobufSerializer(model);
			// This diagnostic server belongs to the matrix; CreateMQDiagnosticServer returns a
			// separate new instance.
			var diagnosticServer = new MQDiagnosticServer(mqConfig, serializer);
			matrix = new Matrix(diagnosticServer);
			clientTracing = new TracingConsole(mqConfig.TracingLevel);
			// Message types are registered once on the shared serializer that every created part
			// uses.
			serializer.RegisterMessages();
		}

		public IMQServer CreateServer()
		{
			mqServer = CreateServer(mqConfig);
			return mqServer;
		}

		private IMQServer CreateServer(MQConfig config)
		{
			return new DirectChannelServerCustomScheduler(config, serializer, matrix);
		}

		public IMQClient CreateClient()
		{
			// Clients have no server of their own, so they cannot be created before CreateServer.
			if (mqServer == null)
			{
				throw new NoNullAllowedException(nameof(mqServer));
			}
			// CreateServer(MQConfig) builds only this server type, so the cast matches anything
			// stored by this factory.
			return new DirectChannelClient(matrix, mqServer as DirectChannelServerCustomScheduler);
		}

		public IDiagnosticClient CreateMQDiagnosticClient()
		{
			var dealerSocket = new DealerSocket();
			var subscriberSocket = new SubscriberSocket();
			var poller = new NetMQPoller();

			return new MQDiagnosticClient(mqConfig, clientTracing, serializer, dealerSocket, subscriberSocket, poller,
				matrix);
		}

		public IDiagnosticServer CreateMQDiagnosticServer()
		{
			return new MQDiagnosticServer(mqConfig, serializer);
		}
	}
}
