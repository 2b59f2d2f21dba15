/*
 * In-process server variant that runs handlers on a NetMQPoller. RemoteExecute and
 * RemoteRefExecute wrap the TaskExecute or TaskRefExecute handler in a job for ScheduleExecute.
 * That job runs inline when the poller is stopped or the caller is already on the poller's thread,
 * and is otherwise queued on the poller. Typed replies are queued in DownChannel under the client
 * id decoded from the token, and the matching registered client's event is then set. By-reference
 * messages are changed in place. A timer on the same poller flushes metrics, and Publish hands
 * messages directly to every registered client.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Bravevia.Phoenix.Messaging.Serializer;
using NetMQ;

namespace Bravevia.Phoenix.Messaging.DirectChannel
{
	internal sealed class DirectChannelServer : IMQServer
	{
		private readonly MQConfig config;
		private readonly IMessageSerializer serializer;
		private readonly NetMQPoller corePoller;
		private readonly NetMQTimer queueTimer;
		private readonly Diagnostics.IMatrix matrix;

		/// <summary>
		/// One reply queue per client id, created on the first reply to that client.
		/// </summary>
		private readonly ConcurrentDictionary<string, ConcurrentQueue<RepMessage>>
			downChannel = new ConcurrentDictionary<string, ConcurrentQueue<RepMessage>>();

		public ConcurrentDictionary<string, ConcurrentQueue<RepMessage>> DownChannel => downChannel;
		/// <summary>
		/// Filled by DirectChannelClient.Connect and searched by ClientId when a client is to be
		/// signalled.
		/// </summary>
		public List<DirectChannelClient> Clients { get; } = new List<DirectChannelClient>();

		public event Func<ReqMessage, RepMessage> TaskExecute;
		public event EventHandler<RepMessage> TaskRefExecute;

		internal DirectChannelServer(MQConfig config, IMessageSerializer serializer, Diagnostics.IMatrix matrix,
			NetMQPoller corePoller, NetMQTimer queueTimer)
		{
			this.config = config;
			this.matrix = matrix;
			this.serializer = serializer;
			this.corePoller = corePoller;
			this.queueTimer = queueTimer;
			// The timer is driven by the poller, so it only fires while Run or RunAsync is active.
			this.corePoller.Add(this.queueTimer);
			this.queueTimer.Elapsed += QueueTimerOnElapsed;
		}

		public void Execute(Action action)
		{
			ScheduleExecute(action);
		}

		internal void RemoteExecute(ReqMessage receiveMessage)
		{
			ScheduleExecute(() =>
			{
				RepMessage response;
				try
				{
					var begin = Stopwatch.GetTimestamp();
					// A missing handler or a null result is turned into an error reply instead of
					// a null reference.
					response = TaskExecute?.Invoke(receiveMessage) ?? GenerateErrorMessage("消息处理失败.");
					response.TimeInfo = new PerformanceCounter();
					// The request stage comes from the incoming message, or 0 when it has no
					// timing data.
					response.TimeInfo.RecordRequest(receiveMessage.TimeInfo?.Request ?? 0L);
					response.TimeInfo.RecordQueue(begin);
					response.TimeInfo.RecordExecute(Stopwatch.GetTimestamp());
				}
				catch (Exception e)
				{
					response = GenerateErrorMessage("[内核通信-服务端-执行寻址/操作]:" + e.Message + "," + e.StackTrace);
					matrix.RecordServerError();
				}

				// The Id and token are copied so the client can match the reply and the client id
				// can be derived.
				response.Token = receiveMessage.Token;
				response.Id = receiveMessage.Id;
				var clientId = Encoding.UTF8.GetString(response.Token);
				// If another job adds the queue between these two calls, TryAdd returns false and
				// the existing queue is used.
				if (!downChannel.ContainsKey(clientId))
				{
					downChannel.TryAdd(clientId, new ConcurrentQueue<RepMessage>());
				}

				// The reply is queued before the event is set, so the woken client finds it.
				downChannel[clientId].Enqueue(response);
				matrix.RecordResponse();

				var client = Clients.FirstOrDefault(x => x.ClientId == clientId);
				client?.NormalRequestMres.Set();
			});
		}

		internal void RemoteRefExecute(RepMessage receiveMessage)
		{
			ScheduleExecute(() =>
			{
				try
				{
					receiveMessage.TimeInfo.RecordQueue(Stopwatch.GetTimestamp());
					TaskRefExecute?.Invoke(this, receiveMessage);
					receiveMessage.TimeInfo.RecordExecute(Stopwatch.GetTimestamp());
					var clientId = Encoding.UTF8.GetString(receiveMessage.Token);
					var client = Clients.FirstOrDefault(x => x.ClientId == clientId);
					client?.RequestMres.Set();
				}
				catch (Exception e)
				{
					receiveMessage.Status = -1;
					receiveMessage.Error = "[内核通信-服务端-执行操作]:" + e.Message + "," + e.StackTrace;
					matrix.RecordServerError();
				}

				matrix.RecordResponse();
			});
		}

		private void ScheduleExecute(Action action)
		{
			// Running inline when already on the poller's thread avoids queuing work to the thread
			// that is doing the waiting; with the poller stopped, work runs on the caller's
			// thread.
			if (!corePoller.IsRunning || corePoller.CanExecuteTaskInline)
			{
				action.Invoke();
				return;
			}
			// NetMQPoller acts as a TaskScheduler; HideScheduler makes tasks started inside the
			// action use the default scheduler instead of the poller.
			Task.Factory.StartNew(action, CancellationToken.None, TaskCreationOptions.HideScheduler, corePoller);
		}

		public void RunAsync()
		{
			corePoller.RunAsync();
		}

		public void Run()
		{
			corePoller.Run();
		}

		public void Publish(PubMessage message)
		{
			if (message.Token == null)
			{
				message.Token = Encoding.UTF8.GetBytes(config.PubSubTopic);
			}

			// Delivery happens on the caller's thread for each registered client; each client then
			// passes the message to its own scheduler.
			foreach (var client in Clients)
			{
				client.SubScribedData?.Invoke(message);
			}
		}

		public async Task PublishAsync(PubMessage message, CancellationToken cancellationToken = default(CancellationToken))
		{
			await Task.Run(() =>
			{
				Publish(message);
			}, cancellationToken).ConfigureAwait(false);
		}

		public void LoadMessageMetaData(IEnumerable<Type> types)
		{
			serializer.RegisterMessages(types);
		}

		public void Terminate()
		{
		}

		public void Dispose()
		{
			Clients.Clear();
			matrix.DiagnosticServer.Dispose();
			corePoller?.Dispose();
			// The timer is disabled and detached after the poller is disposed.
			queueTimer.Enable = false;
			queueTimer.Elapsed -= QueueTimerOnElapsed;
		}

		/// <summary>
		/// Flushes metrics on each tick while enabled, then clears the counter again.
		/// </summary>
		private void QueueTimerOnElapsed(object sender, NetMQTimerEventArgs e)
		{
			if (!matrix.Enabled) return;
			matrix.Write();
			matrix.CurrentCounter.Reset();
		}

		/// <summary>
		/// Status -1 with an ErrorRepMessage is the shape the client converts into the caller's
		/// reply type.
		/// </summary>
		private static RepMessage GenerateErrorMessage(string errMessage)
		{
			return new ErrorRepMessage { Status = -1, Error = errMessage };
		}
	}
}
