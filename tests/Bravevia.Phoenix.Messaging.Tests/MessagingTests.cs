/*
 * Tests the message layer's request-reply and publish-subscribe over NetMQ on TCP and over the
 * in-process direct channel. A shared CoreServer fixture answers ReadReqMessage with each key's
 * length and throws for MethodReqMessage. Clients are built from MQFactory per test and load the
 * same message types as the server. Published messages are gathered into a BlockingCollection and
 * awaited with Next. The direct-channel tests start their own Inproc servers.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Bravevia.Phoenix.Messages;
using Xunit;

namespace Bravevia.Phoenix.Messaging.Tests
{
    /// <summary>
    /// One NetMQ server on a free loopback port for the process: servers share one fixed monitor
    /// address, so a second one can't start beside or right after it.
    /// </summary>
    public class CoreServer : IDisposable
    {
        /// <summary>
        /// Every type in the messages assembly that carries MessageAttribute, loaded into the
        /// server and each client.
        /// </summary>
        public static readonly Type[] MessageTypes = typeof(ReadReqMessage).Assembly.GetTypes()
            .Where(t => t.GetCustomAttribute<MessageAttribute>() != null).ToArray();

        /// <summary>
        /// A free loopback port chosen once when the fixture is created.
        /// </summary>
        public readonly EndPoint EndPoint = TcpEndPoint();
        public readonly IMQServer Server;

        public CoreServer()
        {
            Server = new MQFactory(EndPoint).CreateServer();
            Server.LoadMessageMetaData(MessageTypes);
            // MethodReqMessage throws so that the error reply can be tested. Any other request is
            // treated as a read and answered per key with the key's length as an Int32 string.
            Server.TaskExecute += req =>
            {
                if (req is MethodReqMessage)
                    throw new InvalidOperationException("axis locked");
                var rep = new ReadRepMessage();
                foreach (var item in ((ReadReqMessage)req).Items)
                    rep.Items.Add(new KeyValueResultItem { Key = item.Key, Value = item.Key.Length.ToString(), ValueType = "System.Int32" });
                return rep;
            };
            Server.RunAsync();
        }

        /// <summary>
        /// Port 0 lets the OS pick a free port, which is read back and released. A second call
        /// therefore gives an address with no server behind it.
        /// </summary>
        public static EndPoint TcpEndPoint()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return new EndPoint { Type = ConnectionType.TcpIp, Identity = "127.0.0.1:" + port };
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    public class MessagingTests : IClassFixture<CoreServer>
    {
        readonly CoreServer core;

        public MessagingTests(CoreServer core)
        {
            this.core = core;
        }

        /// <summary>
        /// The endpoint is copied into a new EndPoint. When a collection is given, every published
        /// message the client receives is added to it.
        /// </summary>
        static IMonitoredMQClient Client(EndPoint endPoint, BlockingCollection<PubMessage> received)
        {
            var client = new MQFactory(new EndPoint { Type = endPoint.Type, Identity = endPoint.Identity }, true)
                .CreateClient<IMonitoredMQClient>();
            client.LoadMessageMetaData(CoreServer.MessageTypes);
            if (received != null)
                client.SubscribedDataReceived += (s, e) => received.Add(e);
            return client;
        }

        /// <summary>
        /// Takes messages until one of type T arrives within 10 seconds in total, dropping the
        /// others, and returns null when time runs out.
        /// </summary>
        static T Next<T>(BlockingCollection<PubMessage> received) where T : PubMessage
        {
            var deadline = DateTime.UtcNow.AddSeconds(10);
            while (received.TryTake(out var message, deadline - DateTime.UtcNow))
                if (message is T found)
                    return found;
            return null;
        }

        [Fact]
        public void NetMQ_RequestReply_CarriesProtobufMessagesOverTcp()
        {
            using (var client = Client(core.EndPoint, null))
            {
                client.Connect();

                var req0 = new ReadReqMessage();
                req0.Items.Add(new KeyItem { Key = "G.Axes.X" });
                req0.Items.Add(new KeyItem { Key = "G.S" });
                var reply = client.Request<ReadReqMessage, ReadRepMessage>(req0);

                Assert.Equal(0, reply.Status);
                Assert.Equal(req0.Id, reply.Id);
                // The values are key lengths: G.Axes.X has 8 characters and G.S has 3.
                Assert.Equal(new[] { "G.Axes.X:8", "G.S:3" }, reply.Items.Select(i => i.Key + ":" + i.Value));
            }
        }

        [Fact]
        public void NetMQ_Request_ReturnsErrorReplyWhenHandlerThrowsOrNoServerAnswers()
        {
            using (var client = Client(core.EndPoint, null))
            {
                client.Connect();
                var reply = client.Request<MethodReqMessage, MethodRepMessage>(new MethodReqMessage { MethodName = "Jog" });

                // The handler's exception becomes a reply with Status -1 and the exception text in
                // Error.
                Assert.Equal(-1, reply.Status);
                Assert.Contains("axis locked", reply.Error);
            }

            // A fresh port has no server, so the request gets the timeout text as its error.
            using (var client = Client(CoreServer.TcpEndPoint(), null))
            {
                client.Connect();
                var reply = client.Request<MethodReqMessage, MethodRepMessage>(new MethodReqMessage { MethodName = "Jog" });
                Assert.Equal(-1, reply.Status);
                Assert.Equal("执行超时", reply.Error);
            }
        }

        [Fact]
        public void NetMQ_PublishSubscribe_DeliversHeartbeatsToAllAndTopicsToSubscribersOnly()
        {
            var subscribed = new BlockingCollection<PubMessage>();
            var other = new BlockingCollection<PubMessage>();
            using (var client = Client(core.EndPoint, subscribed))
            using (var otherClient = Client(core.EndPoint, other))
            {
                // Only this client subscribes to ClientLib, and it does so before connecting.
                client.Subscribe("ClientLib");
                client.Connect();
                otherClient.Connect();
                // Waiting for a heartbeat on each client shows both connections are live before
                // anything is published.
                Assert.NotNull(Next<HeartBeatPubMessage>(subscribed));
                Assert.NotNull(Next<HeartBeatPubMessage>(other));

                // The Token bytes name the topic, so only subscribers of ClientLib should get
                // this.
                var pub = new MonitoredPubMessage { Token = Encoding.UTF8.GetBytes("ClientLib") };
                pub.MonitoredCollection.Add(new MonitoredItem { Key = "G.Feed", NewValue = "1200", OldValue = "800", ValueType = "System.Double" });
                core.Server.Publish(pub);

                var got = Next<MonitoredPubMessage>(subscribed);
                Assert.Equal("Monitor", got.Id);
                Assert.Equal("G.Feed 800->1200", got.MonitoredCollection.Select(i => $"{i.Key} {i.OldValue}->{i.NewValue}").Single());
                // The wait gives a wrongly routed message time to arrive. Enumerating the
                // collection doesn't remove anything from it.
                Thread.Sleep(300);
                Assert.DoesNotContain(other, m => m is MonitoredPubMessage);
            }
        }

        [Fact]
        public void DirectChannel_RequestReplyAndPublishInProcess()
        {
            var factory = new MQFactory(new EndPoint { Type = ConnectionType.Inproc });
            var received = new BlockingCollection<PubMessage>();
            using (var server = factory.CreateServer())
            {
                server.TaskExecute += req =>
                {
                    var rep = new MethodRepMessage();
                    rep.Value.Value = ((MethodReqMessage)req).MethodName + "-done";
                    return rep;
                };
                server.RunAsync();
                var client = factory.CreateClient();
                client.SubscribedDataReceived += (s, e) => received.Add(e);
                client.Connect();

                var reply = client.Request<MethodReqMessage, MethodRepMessage>(new MethodReqMessage { MethodName = "Home" });
                Assert.Equal("Home-done", reply.Value.Value);

                var pub = new ObserveNotifyMessage { InstanceId = "7", IsComplete = true };
                server.Publish(pub);
                // In process the published object is handed over as the same instance, not a copy.
                Assert.Same(pub, Next<ObserveNotifyMessage>(received));
                client.Dispose();
            }
        }

        [Fact]
        public void DirectChannel_RequestAfterATimedOutOneGetsItsOwnReply()
        {
            var factory = new MQFactory(new EndPoint { Type = ConnectionType.Inproc });
            using (var server = factory.CreateServer())
            {
                server.TaskExecute += req =>
                {
                    var name = ((MethodReqMessage)req).MethodName;
                    // The Slow handler's 2300 ms outlasts the client's wait, so that request times
                    // out while Home answers in 100 ms.
                    Thread.Sleep(name == "Slow" ? 2300 : 100);
                    var rep = new MethodRepMessage();
                    rep.Value.Value = name + "-done";
                    return rep;
                };
                server.RunAsync();
                var client = factory.CreateClient();
                client.Connect();

                Assert.Equal("执行超时", client.Request<MethodReqMessage, MethodRepMessage>(new MethodReqMessage { MethodName = "Slow" }).Error);
                // The late reply of the timed-out request arrives before the next request.
                Thread.Sleep(500);
                // Home gets its own reply, not the late Slow-done.
                Assert.Equal("Home-done", client.Request<MethodReqMessage, MethodRepMessage>(new MethodReqMessage { MethodName = "Home" }).Value.Value);
                client.Dispose();
            }
        }
    }
}
