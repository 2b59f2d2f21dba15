/*
 * In-process client that works with a DirectChannelServerCustomScheduler without sockets. Connect
 * registers the client in the server's Clients list. A request hands the message to the server's
 * scheduler and then blocks on an AutoResetEvent. The server sets that event after it queues a
 * reply in DownChannel under this client's id or, in the by-reference form, after it runs the
 * handler on the same object. Published messages arrive through SubScribedData and are raised as
 * SubscribedDataReceived through the client's own task scheduler. Typed replies get timing data
 * and are forwarded to the metrics collector.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Bravevia.Phoenix.Messaging.Diagnostics;

namespace Bravevia.Phoenix.Messaging.DirectChannel
{
	internal class DirectChannelClient : IMQClient
	{
		/// <summary>
		/// Also sent as the default token; the server decodes the token back to this string to find
		/// the reply queue and the client to signal.
		/// </summary>
		public string ClientId { get; } = Guid.NewGuid().ToString();

		/// <summary>
		/// Timeout in milliseconds for both request forms.
		/// </summary>
		private const int EventWaitTimeOut = 2000;

		private readonly Diagnostics.IMatrix matrix;
		private readonly DirectChannelServerCustomScheduler server;
		private readonly Stopwatch requestStopWatch = new Stopwatch();

		/// <summary>
		/// Set by the server's RemoteRefExecute for by-reference requests.
		/// </summary>
		private readonly AutoResetEvent requestMres = new AutoResetEvent(false);
		public AutoResetEvent RequestMres => requestMres;

		/// <summary>
		/// Set by the server's RemoteExecute after a typed reply is queued in DownChannel.
		/// </summary>
		private readonly AutoResetEvent normalRequestMres = new AutoResetEvent(false);
		public AutoResetEvent NormalRequestMres => normalRequestMres;

		/// <summary>
		/// Serializes typed requests, because they all share normalRequestMres and this client's
		/// reply queue.
		/// </summary>
		private readonly object requestLock = new object();

		private readonly MQTaskScheduler taskScheduler = new MQTaskScheduler();
		internal readonly Action<PubMessage> SubScribedData;

		public DirectChannelClient(IMatrix matrix, DirectChannelServerCustomScheduler server)
		{
			this.matrix = matrix;
			this.server = server;
			taskScheduler.RunAsync();
			// Subscription handlers are handed to this client's scheduler instead of being invoked
			// inside the server's Publish loop.
			SubScribedData += message =>
			{
				taskScheduler.Execute(() => { SubscribedDataReceived?.Invoke(this, message); });
			};
		}

		public event EventHandler<PubMessage> SubscribedDataReceived;

		public void LoadMessageMetaData(IEnumerable<Type> types)
		{
		}

		/// <summary>
		/// A request sent without Connect gets no signal from the server and ends with the timeout
		/// error.
		/// </summary>
		public void Connect()
		{
			server.Clients.Add(this);
		}

		public TOutMessage Request<TInMessage, TOutMessage>(TInMessage message)
			where TInMessage : MessageBase
			where TOutMessage : RepMessage
		{
			var lockTaken = false;
			try
			{
				// The ref flag makes sure the finally block releases the lock only if it was
				// actually taken.
				Monitor.Enter(requestLock, ref lockTaken);
				// The generated Id is what the reply is matched on below.
				if (string.IsNullOrEmpty(message.Id))
				{
					message.Id = Guid.NewGuid().ToString();
				}

				// The default token routes the server's reply to this client's queue and event.
				if (message.Token == null)
				{
					message.Token = Encoding.UTF8.GetBytes(ClientId);
				}

				var timeInfo = new PerformanceCounter();
				requestStopWatch.Restart();
				timeInfo.RecordStart(timeInfo.GetCurrentTimeStamp());
				server.RemoteExecute(message as ReqMessage);
				// The event is shared by every request of this client, so requests run one at a
				// time and skip stale signals and replies until their own reply or the timeout.
				var find = false;
				RepMessage response = null;
				var waitWatch = Stopwatch.StartNew();
				// The remaining wait is recalculated on each pass. Example: after 1500 ms the next
				// wait is 500 ms; at 2000 ms or later it is 0, so WaitOne returns true only if a
				// signal is already pending.
				while (!find && normalRequestMres.WaitOne(Math.Max(0, EventWaitTimeOut - (int)waitWatch.ElapsedMilliseconds)))
				{
					while (server.DownChannel[ClientId].TryDequeue(out RepMessage reply))
					{
						// Replies with another Id, such as late replies to earlier timed-out
						// requests, are dequeued and dropped.
						if (reply != null && reply.Id == message.Id)
						{
							response = reply;
							find = true;
							break;
						}
					}
				}

				if (!find)
				{
					matrix.RecordClientError();
					return MessageExtensions.GenerateErrorResponse<TOutMessage>("执行超时");
				}

				if (response == null)
				{
					matrix.RecordClientError();
					return MessageExtensions.GenerateErrorResponse<TOutMessage>("获取执行结果失败");
				}

				// The reply gets the request's token back, since the server copied it into the
				// reply.
				response.Token = message.Token;

				// Server-side failures arrive as ErrorRepMessage; they are rebuilt as the caller's
				// TOutMessage carrying Status and Error so that the final cast yields a non-null
				// result.
				if (response is ErrorRepMessage responseMessage)
				{
					var tempMessage = Activator.CreateInstance<TOutMessage>();
					tempMessage.Status = responseMessage.Status;
					tempMessage.Error = responseMessage.Error;
					response = tempMessage;
				}

				// The PerformanceCounter started before the call becomes the reply's timing; Total
				// is the wall time measured while the lock was held.
				response.TimeInfo = timeInfo;
				response.TimeInfo.RecordEnd(Stopwatch.GetTimestamp());
				response.TimeInfo.Total = requestStopWatch.ElapsedMilliseconds;
				requestStopWatch.Stop();
				RecordMatrix(response, timeInfo);
				return response as TOutMessage;
			}
			catch (Exception ex)
			{
				matrix.RecordClientError();
				return MessageExtensions.GenerateErrorResponse<TOutMessage>(
					"[内核通信-客户端-请求响应消息]:" + ex.Message + "," + ex.StackTrace);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(requestLock);
				}
			}
		}

		/// <summary>
		/// By-reference form: the server's handler changes this same message object, so there is no
		/// reply queue and no lock. The message's TimeInfo must already exist, because it is
		/// stamped before the call.
		/// </summary>
		public void Request<TMessage>(TMessage message) where TMessage : RepMessage
		{
			try
			{
				if (string.IsNullOrEmpty(message.Id))
				{
					message.Id = Guid.NewGuid().ToString();
				}

				if (message.Token == null)
				{
					message.Token = Encoding.UTF8.GetBytes(ClientId);
				}

				message.TimeInfo.RecordStart(Stopwatch.GetTimestamp());
				server.RemoteRefExecute(message);
				// On timeout the message is marked with Status -1. Any changes the handler has
				// already made to the object stay on it.
				var find = requestMres.WaitOne(EventWaitTimeOut);
				if (find)
				{
					message.TimeInfo.RecordEnd(Stopwatch.GetTimestamp());
				}
				else
				{
					message.Status = -1;
					message.Error = "执行超时.";
				}
			}
			catch (Exception ex)
			{
				matrix.RecordClientError();
				if (message != null)
				{
					message.Status = -1;
					message.Error = "[内核通信-客户端-请求响应消息]:" + ex.Message + "," + ex.StackTrace;
				}
			}
		}

		public async Task<TOutMessage> RequestAsync<TInMessage, TOutMessage>(TInMessage message,
			CancellationToken cancellationToken = default(CancellationToken))
			where TInMessage : MessageBase
			where TOutMessage : RepMessage
		{
			// The blocking Request runs on the thread pool; the token can only prevent it from
			// starting and does not interrupt a running wait.
			var outMsg =
				await Task.Run(() => Request<TInMessage, TOutMessage>(message), cancellationToken).ConfigureAwait(false);
			return outMsg;
		}

		public void Dispose()
		{
			taskScheduler?.Dispose();
			// Removing the client means the server no longer signals it or delivers published
			// messages to it.
			server?.Clients.Remove(this);
		}

		/// <summary>
		/// Copies the stages from timeInfo into the message's TimeInfo and stamps a fresh end time.
		/// In the typed Request both are the same object, so only the end time changes. The message
		/// is queued for metrics only while diagnostics are enabled.
		/// </summary>
		private void RecordMatrix<TOutMessage>(TOutMessage message, PerformanceCounter timeInfo)
			where TOutMessage : MessageBase
		{
			if (timeInfo == null) return;
			message.TimeInfo.RecordStart(timeInfo.Start);
			message.TimeInfo.RecordRequestSerialize(timeInfo.RequestSerialize);
			message.TimeInfo.RecordResponseSerialize(timeInfo.ResponseSerialize);
			message.TimeInfo.RecordResponse(timeInfo.Response);
			message.TimeInfo.RecordEnd(timeInfo.GetCurrentTimeStamp());
			if (!matrix.Enabled) return;
			matrix.RecordTimeCost(message as RepMessage);
		}
	}
}
