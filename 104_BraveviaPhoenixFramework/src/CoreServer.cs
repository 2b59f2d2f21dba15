using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Framework.MessageCenter;
using Bravevia.Phoenix.Messaging;

namespace Bravevia.Phoenix.Framework
{
	/// <summary>
	/// Clients and processors are each kept in a ConcurrentDictionary keyed by string, so lookups,
	/// additions and removals may come from several threads without an outer lock.
	/// </summary>
	public class CoreServer : MessageCenter.ICoreServer, IDisposable, IPublisher
	{
		private readonly ConcurrentDictionary<string, ClientNode> clientNodes;

		private readonly ConcurrentDictionary<string, MessageCenter.IProcessor> processors;

		private readonly IApplication application;

		private IMonitoredMQServer mqServer;

		private static CoreServer instance;

		/// <summary>
		/// Nullable, so besides true and false it has a third state, null.
		/// </summary>
		private static bool? enable;

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		public static CoreServer Instance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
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

		/// <summary>
		/// Constructors are protected, so instances come only from subclasses or from inside this
		/// class.
		/// </summary>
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
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void SetExecuter()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTimer(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Attach(MessageCenter.IProcessor processor)
		{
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
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private RepMessage OnTaskQueueReceiveReady(ReqMessage message)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Run()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Publish(PubMessage message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool FindClient(string topic, out ClientNode mqcn)
		{
			// ConcurrentDictionary throws on a null key, so a null topic is looked up under the
			// empty-string key instead; null and "" find the same client.
			string key = topic ?? "";
			// Returns false when no client is registered under the key, leaving mqcn at its
			// default.
			return clientNodes.TryGetValue(key, out mqcn);
		}

		public bool TryGetClientNode(string topic, out ClientNode node, bool create)
		{
			if (FindClient(topic, out node) || !create)
				return node != null;
			node = clientNodes.GetOrAdd(topic ?? "", key => new ClientNode(key));
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddClient(string topic, ClientNode node)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPublish(object sender, PubEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveClient(string topic, ClientNode node)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Execute(Action action)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Terminate()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
		}
	}
}
