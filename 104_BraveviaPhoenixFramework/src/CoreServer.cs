/*
 * Hosts the NetMQ request/reply and publish server through which clients reach this process. Run
 * attaches the default processors, creates the server under the Name endpoint, loads message
 * metadata from every processor's Types, wires the request and connection events, and starts a
 * timer. Each request goes to the first processor whose Types contains the message's runtime type.
 * ClientNode objects are stored by topic and their Published events are forwarded into Publish,
 * while each timer tick calls Update on every node. Terminate stops the timer and the server;
 * Dispose also releases the server and clears the shared Instance if it refers to this object.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Framework.MessageCenter;
using Bravevia.Phoenix.Messaging;

namespace Bravevia.Phoenix.Framework
{
	public class CoreServer : MessageCenter.ICoreServer, IDisposable, IPublisher
	{
		/// <summary>
		/// Keyed by topic, with null stored as "", so a null topic and an empty one share a single
		/// node.
		/// </summary>
		private readonly ConcurrentDictionary<string, ClientNode> clientNodes;

		/// <summary>
		/// Keyed by each processor's Indentity, so attaching a second processor with the same
		/// identity replaces the first.
		/// </summary>
		private readonly ConcurrentDictionary<string, MessageCenter.IProcessor> processors;

		private readonly IApplication application;

		private IMonitoredMQServer mqServer;

		private static CoreServer instance;

		private static bool? enable;

		private static readonly object instanceLock = new object();

		private System.Threading.Timer publishTimer;

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The endpoint ClientLib connects to: {NetMQ, "MELRORIXSVC"}.
				return MQConfig.LocalServer;
			}
		}

		public static CoreServer Instance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				lock (instanceLock)
				{
					// Created lazily under instanceLock, so concurrent first callers share one
					// object. Runtime.Instance may be null, which gives a server without an
					// application; its Execute then runs actions inline.
					return instance ?? (instance = new CoreServer(Runtime.Instance?.Application));
				}
			}
		}

		public static bool EnableNcCoreThread
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected CoreServer()
		{
			clientNodes = new ConcurrentDictionary<string, ClientNode>();
			processors = new ConcurrentDictionary<string, MessageCenter.IProcessor>();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected CoreServer(IApplication application) : this()
		{
			this.application = application;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AttachDefaultProcessors()
		{
			Attach(new InterfaceMethodProcessor());
			Attach(new QueryLogProcessor());
			Attach(new SubUnSubLogProcessor(this));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void SetExecuter()
		{
			// Requests are answered on the messaging thread; Execute(action) hands work to the UI thread.
			mqServer.SetExecuter(callback => callback(null));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTimer(object sender, EventArgs e)
		{
			foreach (var node in clientNodes.Values)
			{
				node.Update();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Attach(MessageCenter.IProcessor processor)
		{
			// Message metadata is loaded once inside Run, so a processor attached after Run does
			// not add its types to it.
			processors[processor.Indentity] = processor;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnDisconnected(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnConnected(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void Execute(SendOrPostCallback action)
		{
			// With an application, the callback goes through SendMajor with a null state. Without
			// one, it runs synchronously on the caller's thread.
			if (application != null)
			{
				application.SendMajor(action, null);
			}
			else
			{
				action(null);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private RepMessage OnTaskQueueReceiveReady(ReqMessage message)
		{
			// If two processors list the same type, the one chosen depends on the dictionary's
			// enumeration order.
			var processor = processors.Values.FirstOrDefault(p => p.Types != null && p.Types.Contains(message.GetType()));
			if (processor == null)
			{
				// An unmatched type gets an error reply with Status -1 that names the type, so no
				// exception reaches the messaging layer.
				return new ErrorRepMessage { Id = message.Id, Status = -1, Error = "no processor for " + message.GetType().Name };
			}
			try
			{
				return processor.Process(message, mqServer);
			}
			catch (Exception ex)
			{
				// A processor's exception becomes the same -1 reply and keeps the request's Id, so
				// the caller can match the reply to its request.
				return new ErrorRepMessage { Id = message.Id, Status = -1, Error = ex.Message };
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Run()
		{
			// A non-null mqServer means Run has already happened, so repeated calls do nothing;
			// Dispose sets it back to null.
			if (mqServer != null)
			{
				return;
			}
			AttachDefaultProcessors();
			mqServer = new MQFactory(new EndPoint { Type = ConnectionType.NetMQ, Identity = Name }).CreateServer<IMonitoredMQServer>();
			// Runs after AttachDefaultProcessors so the default processors' types are included. A
			// processor with null Types contributes nothing.
			mqServer.LoadMessageMetaData(processors.Values.SelectMany(p => p.Types ?? new Type[0]));
			// SetExecuter and the handlers below need the created server and are all attached
			// before RunAsync starts it.
			SetExecuter();
			mqServer.TaskExecute += OnTaskQueueReceiveReady;
			mqServer.Connected += OnConnected;
			mqServer.DisConnected += OnDisconnected;
			mqServer.RunAsync();
			// The client nodes' publish processors are polled every 100 ms.
			publishTimer = new System.Threading.Timer(o => OnTimer(this, EventArgs.Empty), null, 100, 100);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Publish(PubMessage message)
		{
			mqServer?.Publish(message);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool FindClient(string topic, out ClientNode mqcn)
		{
			string key = topic ?? "";
			return clientNodes.TryGetValue(key, out mqcn);
		}

		public bool TryGetClientNode(string topic, out ClientNode node, bool create)
		{
			// Returns true when a node is found. When none is found and create is false, it
			// returns false and node stays null from TryGetValue.
			if (FindClient(topic, out node) || !create)
				return node != null;
			node = new ClientNode(topic ?? "");
			// If another thread added a node for this topic in between, TryAdd fails and this new
			// node is dropped. The lookup below then returns the node already stored.
			AddClient(topic, node);
			return FindClient(topic, out node);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddClient(string topic, ClientNode node)
		{
			// The Published handler is attached only when the node was actually added, so a
			// duplicate topic never subscribes twice.
			if (clientNodes.TryAdd(topic ?? "", node))
			{
				node.Published += OnPublish;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPublish(object sender, PubEventArgs e)
		{
			Publish(e.Message);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveClient(string topic, ClientNode node)
		{
			ClientNode removed;
			// The node argument is not used: whatever node is stored under the topic is removed
			// and unsubscribed.
			if (clientNodes.TryRemove(topic ?? "", out removed))
			{
				removed.Published -= OnPublish;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Execute(Action action)
		{
			// Wraps the Action as a SendOrPostCallback that ignores its state, so it follows the
			// same application-or-inline rule.
			Execute(state => action());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Terminate()
		{
			// The timer is disposed first so no new Update ticks are scheduled while the server
			// terminates.
			publishTimer?.Dispose();
			publishTimer = null;
			mqServer?.Terminate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			Terminate();
			mqServer?.Dispose();
			mqServer = null;
			lock (instanceLock)
			{
				// Clears the singleton only when it refers to this object, so disposing a
				// separately constructed instance leaves Instance intact.
				if (instance == this)
				{
					instance = null;
				}
			}
		}
	}
}
