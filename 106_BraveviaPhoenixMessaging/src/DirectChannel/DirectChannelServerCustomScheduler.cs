/*
 * In-process server used by DirectChannelFactory and DirectChannelClient, running handlers on an
 * MQTaskScheduler. RemoteExecute runs TaskExecute for a request, queues the reply in DownChannel
 * under the client id decoded from the message token and sets that client's NormalRequestMres.
 * RemoteRefExecute runs TaskRefExecute on the caller's own message and sets RequestMres whether or
 * not the handler throws. A System.Threading.Timer created in the constructor flushes metrics
 * every second. Publish hands messages straight to every registered client.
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
	internal sealed class DirectChannelServerCustomScheduler : IMQServer
	{
		private readonly MQConfig config;
		private readonly IMessageSerializer serializer;
		private readonly MQTaskScheduler taskScheduler = new MQTaskScheduler();
		private readonly Diagnostics.IMatrix matrix;
		/// <summary>
		/// Starts at construction, before Run or RunAsync, and ticks on a thread-pool thread
		/// independent of the task scheduler.
		/// </summary>
		private readonly Timer timer;

		/// <summary>
		/// One reply queue per client id, created on the first reply; clients read from it with
		/// their own ClientId.
		/// </summary>
		private readonly ConcurrentDictionary<string, ConcurrentQueue<RepMessage>>
			downChannel = new ConcurrentDictionary<string, ConcurrentQueue<RepMessage>>();
		public ConcurrentDictionary<string, ConcurrentQueue<RepMessage>> DownChannel => downChannel;
		/// <summary>
		/// Filled by DirectChannelClient.Connect; a client missing from this list is never
		/// signalled.
		/// </summary>
		public List<DirectChannelClient> Clients { get; } = new List<DirectChannelClient>();

		public event Func<ReqMessage, RepMessage> TaskExecute;
		public event EventHandler<RepMessage> TaskRefExecute;

		internal DirectChannelServerCustomScheduler(MQConfig config, IMessageSerializer serializer,
			Diagnostics.IMatrix matrix)
		{
			this.config = config;
			this.matrix = matrix;
			this.serializer = serializer;

			// Each tick publishes metrics only while the diagnostic server is enabled, then resets
			// the counter.
			timer = new Timer(state =>
			{
				if (!matrix.Enabled) return;
				matrix.Write();
				matrix.CurrentCounter.Reset();
			}, 1, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(1));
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
					// No handler or a null handler result yields an error reply, so response is
					// never null below.
					response = TaskExecute?.Invoke(receiveMessage) ?? GenerateErrorMessage("消息处理失败.");
					response.TimeInfo = new PerformanceCounter();
					// The request stage is copied from the incoming timing data, or 0 when there
					// is none.
					response.TimeInfo.RecordRequest(receiveMessage.TimeInfo?.Request ?? 0L);
					response.TimeInfo.RecordQueue(begin);
					response.TimeInfo.RecordExecute(Stopwatch.GetTimestamp());
				}
				catch (Exception e)
				{
					response = GenerateErrorMessage("[内核通信-服务端-执行寻址/操作]:" + e.Message + "," + e.StackTrace);
					matrix.RecordServerError();
				}

				// The token and Id are copied so the token decodes to the client id and the client
				// can match the reply.
				response.Token = receiveMessage.Token;
				response.Id = receiveMessage.Id;
				var clientId = Encoding.UTF8.GetString(response.Token);
				// If a concurrent job adds the queue first, TryAdd returns false and the existing
				// queue is used.
				if (!downChannel.ContainsKey(clientId))
				{
					downChannel.TryAdd(clientId, new ConcurrentQueue<RepMessage>());
				}

				// Enqueue comes before Set, so the client wakes up with its reply already
				// available.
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
					// The caller's message must carry TimeInfo; if it does not, the exception goes
					// to the catch block, which still signals the client.
					receiveMessage.TimeInfo.RecordQueue(Stopwatch.GetTimestamp());
					TaskRefExecute?.Invoke(this, receiveMessage);
					receiveMessage.TimeInfo.RecordExecute(Stopwatch.GetTimestamp());
					var clientId = Encoding.UTF8.GetString(receiveMessage.Token);
					var client = Clients.FirstOrDefault(x => x.ClientId == clientId);
					// A successful run signals the client here; on an exception it is signalled
					// once the error is recorded.
					client?.RequestMres.Set();
				}
				catch (Exception e)
				{
					receiveMessage.Status = -1;
					receiveMessage.Error = "[内核通信-服务端-执行操作]:" + e.Message + "," + e.StackTrace;
					matrix.RecordServerError();
					// The error is written onto the caller's own object before the event wakes the
					// waiting client.
					var clientId = Encoding.UTF8.GetString(receiveMessage.Token);
					Clients.FirstOrDefault(x => x.ClientId == clientId)?.RequestMres.Set();
				}

				// Counted as a response for both successful and failed runs.
				matrix.RecordResponse();
			});
		}

		private void ScheduleExecute(Action action)
		{
			// All work runs on taskScheduler; nothing executes until Run or RunAsync has started
			// it.
			taskScheduler.Execute(action);
		}

		public void RunAsync()
		{
			taskScheduler.RunAsync();
		}

		public void Run()
		{
			taskScheduler.Run();
		}

		public void Publish(PubMessage message)
		{
			// A default topic token is set only when the message has none.
			if (message.Token == null)
			{
				message.Token = Encoding.UTF8.GetBytes(config.PubSubTopic);
			}

			// Delivery runs on the caller's thread for each registered client, and each client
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
			// The timer is stopped first, so no new tick reaches the matrix after its diagnostic
			// server is disposed.
			timer.Dispose();
			Clients.Clear();
			matrix.DiagnosticServer.Dispose();
			taskScheduler.Dispose();
		}

		private void QueueTimerOnElapsed(object sender, NetMQTimerEventArgs e)
		{
			if (!matrix.Enabled) return;
			matrix.Write();
			matrix.CurrentCounter.Reset();
		}

		private static RepMessage GenerateErrorMessage(string errMessage)
		{
			// Status -1 with an ErrorRepMessage is the shape the client rebuilds into the caller's
			// reply type.
			return new ErrorRepMessage { Status = -1, Error = errMessage };
		}
	}
}
