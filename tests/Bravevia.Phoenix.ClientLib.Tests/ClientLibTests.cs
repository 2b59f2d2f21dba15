/*
 * Runs ClientLib against an in-process core. CoreHost starts an MQ server on a loopback port and
 * answers each method request by reflection on registered objects. Before any test runs, CoreHost
 * puts a ClientLib built on its own MQ client into the library's static instance and makes one
 * call while the server is down. It then starts the server and waits for the client to go Online.
 * Results typed as interfaces are kept on the server under fresh ids, so later requests reach them
 * by InstanceID. Subscriptions publish back through Relay, while Machine and Feed are the server
 * objects the tests inspect.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Bravevia.Phoenix.ClientLib;
using Bravevia.Phoenix.Extensions.PhoenixItem;
using Bravevia.Phoenix.Extensions.Service;
using Bravevia.Phoenix.Messaging;
using Xunit;
using EndPoint = Bravevia.Phoenix.Messaging.EndPoint;

namespace Bravevia.Phoenix.ClientLib.Tests
{
    /// <summary>
    /// The core side of the tests: a NetMQ server on a free loopback port whose requests are
    /// answered by reflection on the server objects (the service singletons under the empty id,
    /// remote instances under the ids handed out). ClientLib's process-wide connection is pointed at
    /// it; the first call is made before the server runs.
    /// </summary>
    public class CoreHost : IDisposable
    {
        public readonly Machine Machine = new Machine();
        /// <summary>
        /// Maps instance ids to server objects. The empty id holds Machine, and each
        /// interface-typed result adds an entry under a new Guid string; nothing is ever removed.
        /// </summary>
        readonly ConcurrentDictionary<string, object> objects = new ConcurrentDictionary<string, object>();
        readonly IMQServer server;
        /// <summary>
        /// Counts every request Answer handles. It is raised with Interlocked and only once the
        /// server is running.
        /// </summary>
        public int Requests;
        /// <summary>
        /// Both values are taken before RunAsync, so they show what ClientLib does while offline.
        /// </summary>
        public readonly double OfflineValue;
        public readonly int OfflineRequests;
        public readonly IClientLib Client;

        public CoreHost()
        {
            // Port 0 lets the OS choose a free port. The listener is stopped straight away so the
            // MQ server can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var endPoint = new EndPoint { Type = ConnectionType.TcpIp, Identity = "127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port };
            listener.Stop();
            objects[string.Empty] = Machine;
            server = new MQFactory(endPoint).CreateServer();
            server.TaskExecute += req => Answer((MethodReqMessage)req);

            // The ClientLib class and its constructor are not public, so reflection builds one on
            // this host's MQ client. It is stored in the static field instance before
            // ClientLibFactory.Create is called.
            var libType = typeof(ClientLibFactory).Assembly.GetType("Bravevia.Phoenix.ClientLib.ClientLib");
            var mqClient = new MQFactory(new EndPoint { Type = endPoint.Type, Identity = endPoint.Identity }, true).CreateClient<IMonitoredMQClient>();
            var lib = libType.GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(IMonitoredMQClient) }, null)
                .Invoke(new object[] { mqClient });
            libType.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, lib);
            Client = ClientLibFactory.Create();

            OfflineValue = Client.GetRequiredService<IPhoenix>().Get<double>("G.Axes.X.Pos");
            OfflineRequests = Requests;
            server.RunAsync();
            // Polls every 50 ms for at most 10 s. If the client is still offline, the constructor
            // returns anyway and the Online assertion fails.
            var deadline = DateTime.UtcNow.AddSeconds(10);
            while (Client.State != CommState.Online && DateTime.UtcNow < deadline)
                Thread.Sleep(50);
        }

        /// <summary>
        /// Answers one request. It finds the target by InstanceID, resolves the method by interface
        /// and method name, closes any generic arguments, converts each parameter with
        /// MessageHelper.TryChangeType (null when that fails) and invokes. A null result gives a
        /// reply with no value.
        /// </summary>
        RepMessage Answer(MethodReqMessage req)
        {
            Interlocked.Increment(ref Requests);
            var rep = new MethodRepMessage();
            try
            {
                // An unknown instance id throws here and becomes an error reply.
                var target = objects[req.InstanceID];
                var method = Type.GetType(req.InterfaceName, true).GetMethod(req.MethodName);
                if (req.GenericType.Count > 0)
                    method = method.MakeGenericMethod(req.GenericType.Select(t => Type.GetType(t, true)).ToArray());
                var args = req.Params.Select(p => MessageHelper.TryChangeType(p, out _, out var v) ? v : null).ToArray();
                // The client sends a subscription id as the first argument, and it is swapped for
                // a Relay that publishes under that id.
                if (req.MethodName == "Subscribe")
                    args[0] = new Relay(server, (string)args[0]);
                var result = method.Invoke(target, args);
                if (result == null)
                    return rep;
                // The declared return type decides this. For example, GetPhoenixItem declares
                // IPhoenixItem, so its Item is stored and only the new id goes back, typed as the
                // interface.
                var remote = method.ReturnType.IsInterface;
                var id = remote ? Guid.NewGuid().ToString() : null;
                if (remote)
                    objects[id] = result;
                // Plain results travel as text plus their runtime type name. For example, 12.5
                // becomes its ToString text, typed as System.Double.
                rep.Value.Value = id ?? result.ToString();
                rep.Value.ValueType = (remote ? method.ReturnType : result.GetType()).AssemblyQualifiedName;
            }
            catch (Exception ex)
            {
                rep.Status = -1;
                // Invoke wraps exceptions from the target in TargetInvocationException, so the
                // inner message is used. For example, Get on "G.None" gives "no item G.None".
                rep.Error = (ex.InnerException ?? ex).Message;
            }
            return rep;
        }

        public void Dispose()
        {
            server.Dispose();
        }
    }

    /// <summary>
    /// The server's observer of a subscription: it publishes to ClientLib's topic under the id the
    /// client sent.
    /// </summary>
    class Relay : IObserver<object>
    {
        readonly IMQServer server;
        readonly string id;

        public Relay(IMQServer server, string id)
        {
            this.server = server;
            this.id = id;
        }

        public void OnNext(object value)
        {
            var pub = new ObserverSimpleDataMessage { InstanceId = id, Token = Encoding.UTF8.GetBytes("ClientLib") };
            // Values are encoded like plain results in Answer: ToString text and
            // assembly-qualified type name.
            pub.Value.Value = value.ToString();
            pub.Value.ValueType = value.GetType().AssemblyQualifiedName;
            server.Publish(pub);
        }

        /// <summary>
        /// Completion and error share one message type and differ only by flag. An error carries no
        /// exception detail.
        /// </summary>
        public void OnCompleted() => server.Publish(new ObserveNotifyMessage { InstanceId = id, IsComplete = true, Token = Encoding.UTF8.GetBytes("ClientLib") });

        public void OnError(Exception error) => server.Publish(new ObserveNotifyMessage { InstanceId = id, IsError = true, Token = Encoding.UTF8.GetBytes("ClientLib") });
    }

    public class Machine : IPhoenix, IGService
    {
        public readonly Dictionary<string, object> Values = new Dictionary<string, object> { ["G.Axes.X.Pos"] = 12.5 };
        public readonly Feed Feed = new Feed();

        /// <summary>
        /// A missing path throws KeyNotFoundException with the "no item" text. A stored value of
        /// another type fails the cast.
        /// </summary>
        public T Get<T>(string path) => Values.TryGetValue(path, out var value) ? (T)value : throw new KeyNotFoundException("no item " + path);
        /// <summary>
        /// Stores the value boxed as given, so Set("G.Feed", 1500) keeps an int.
        /// </summary>
        public void Set<T>(string path, T value) => Values[path] = value;
        public bool TryGet<T>(string path, out T value) => throw new NotSupportedException();
        public bool TrySet<T>(string path, T value) => throw new NotSupportedException();
        /// <summary>
        /// Ignores path and interval and always hands out the same Feed.
        /// </summary>
        public IObservable<object> Monitor(string path, int interval) => Feed;
        public IPhoenixMetaData GetMetaData(string path) => throw new NotSupportedException();
        public IEnumerable<IPhoenixItem> GetAllPhoenixItems() => throw new NotSupportedException();
        public IPhoenixItem GetGRoot() => throw new NotSupportedException();
        /// <summary>
        /// Returns a new Item each call, holding only the path.
        /// </summary>
        public IPhoenixItem GetPhoenixItem(string path) => new Item { Path = path };
    }

    class Item : IPhoenixItem
    {
        public PhoenixItemType Type => PhoenixItemType.Property;
        public string Path { get; set; }
        public IPhoenixItem Parent => null;
        public IPhoenixItemElement Element => null;
        public void Link(IPhoenixItem parent) { }
        public T GetItem<T>() => default(T);
    }

    public class Feed : IObservable<object>
    {
        /// <summary>
        /// Public so tests can push values straight to subscribed observers.
        /// </summary>
        public readonly List<IObserver<object>> Observers = new List<IObserver<object>>();

        public IDisposable Subscribe(IObserver<object> observer)
        {
            Observers.Add(observer);
            // Disposing the returned object removes this observer again.
            return new Unsubscriber(() => Observers.Remove(observer));
        }

        class Unsubscriber : IDisposable
        {
            readonly Action action;
            public Unsubscriber(Action action) { this.action = action; }
            public void Dispose() => action();
        }
    }

    class Collector : IObserver<object>
    {
        /// <summary>
        /// A blocking collection lets the test wait, up to a timeout, for events that arrive
        /// asynchronously.
        /// </summary>
        public readonly BlockingCollection<string> Events = new BlockingCollection<string>();
        public void OnNext(object value) => Events.Add("next " + value);
        public void OnCompleted() => Events.Add("completed");
        public void OnError(Exception error) => Events.Add("error");
    }

    /// <summary>
    /// The class fixture creates one CoreHost before the first test, and all tests in this class
    /// share it.
    /// </summary>
    public class ClientLibTests : IClassFixture<CoreHost>
    {
        readonly CoreHost host;

        public ClientLibTests(CoreHost host)
        {
            this.host = host;
        }

        [Fact]
        public void Calls_ReturnDefaultsWithoutSendingUntilOnline_ThenAreAnsweredByTheServerObject()
        {
            // While offline the call returned the default 0.0 and sent no request.
            Assert.Equal(0.0, host.OfflineValue);
            Assert.Equal(0, host.OfflineRequests);
            Assert.Equal(CommState.Online, host.Client.State);

            var phoenix = host.Client.GetRequiredService<IPhoenix>();
            Assert.Equal(12.5, phoenix.Get<double>("G.Axes.X.Pos"));
            // Reading Machine.Values directly shows the write reached the server object. Get<int>
            // then reads the same int back.
            phoenix.Set("G.Feed", 1500);
            Assert.Equal(1500, host.Machine.Values["G.Feed"]);
            Assert.Equal(1500, phoenix.Get<int>("G.Feed"));
        }

        [Fact]
        public void InterfaceResults_ComeBackAsProxiesOfTheRemoteInstance()
        {
            // Machine also implements IGService, so this call reaches the same object. The
            // returned Item is held by the server under a Guid, and Path and Type below come from
            // it.
            var item = host.Client.GetRequiredService<IGService>().GetPhoenixItem("G.Axes.Y");

            Assert.Equal("G.Axes.Y", item.Path);
            Assert.Equal(PhoenixItemType.Property, item.Type);
        }

        [Fact]
        public void FailedRemoteCall_ThrowsWithTheServerError()
        {
            var phoenix = host.Client.GetRequiredService<IPhoenix>();

            // The KeyNotFoundException text from the server reaches the client inside an
            // InvalidOperationException.
            var ex = Assert.Throws<InvalidOperationException>(() => phoenix.Get<double>("G.None"));
            Assert.Contains("no item G.None", ex.Message);
        }

        [Fact]
        public void Monitor_DeliversPublishedValuesToTheObserverUntilDisposed()
        {
            // Monitor returns an interface, so Feed is held by the server. Subscribe then passes
            // through the Relay swap in Answer, which leaves exactly one observer in Feed.
            var observable = host.Client.GetRequiredService<IPhoenix>().Monitor("G.Axes.X.Pos", 100);
            var collector = new Collector();
            var subscription = observable.Subscribe(collector);
            Assert.Single(host.Machine.Feed.Observers);

            // The single observer is the Relay, so these calls publish to the client. Each TryTake
            // waits up to 5 s.
            host.Machine.Feed.Observers[0].OnNext(13.25);
            host.Machine.Feed.Observers[0].OnCompleted();
            Assert.True(collector.Events.TryTake(out var first, 5000));
            Assert.True(collector.Events.TryTake(out var second, 5000));
            Assert.Equal(new[] { "next 13.25", "completed" }, new[] { first, second });

            // Subscribe returned an interface, so the disposable lives on the server, and
            // disposing it here removes the Relay from Feed.
            subscription.Dispose();
            Assert.Empty(host.Machine.Feed.Observers);
        }
    }
}
