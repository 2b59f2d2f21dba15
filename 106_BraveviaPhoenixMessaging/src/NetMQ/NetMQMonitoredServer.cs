/*
 * Runs the server side of a NetMQ link that carries both request/response and publish/subscribe
 * traffic. Requests arrive on the receiver socket, are decoded and stamped with the sender's
 * identity, then pass through reqQueue to a second poller that hands them to the Executer, which
 * calls TaskExecute. Each reply returns through repQueue, so the receiver socket is only written
 * on the communicatePoller thread. Published messages and timer heartbeats likewise go through
 * pubMessageQueue to the publisher socket. The constructor binds all sockets, but nothing is
 * processed until RunAsync starts both pollers.
 */
using NetMQ;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Bravevia.Phoenix.Messaging.Diagnostics;
using Bravevia.Phoenix.Messaging.Serializer;

namespace Bravevia.Phoenix.Messaging.NetMQ
{
    internal sealed class NetMQMonitoredServer : IMonitoredMQServer
    {
        private const string MONITORADDRESS = "inproc://serverMonitor.inproc";
        /// <summary>
        /// Watches the publisher socket through an inproc endpoint and turns its Accepted and
        /// Disconnected events into Connected and DisConnected.
        /// </summary>
        private readonly global::NetMQ.Monitoring.NetMQMonitor monitor;
        private readonly MQConfig config;
        private readonly ITracing tracing;
        private readonly IMatrix matrix;
        private readonly IMessageSerializer serializer;
        private readonly NetMQSocket receiver;
        private readonly NetMQPoller communicatePoller;
        private readonly NetMQSocket publisher;
        private readonly NetMQTimer queueTimer;
        private readonly NetMQQueue<ReqMessage> reqQueue;
        private readonly NetMQQueue<PubMessage> pubMessageQueue;
        /// <summary>
        /// Created here rather than injected. It carries replies from the request thread back to
        /// communicatePoller.
        /// </summary>
        private readonly NetMQQueue<RepMessage> repQueue;
        /// <summary>
        /// Serves only reqQueue, so request handling runs on a thread separate from socket I/O.
        /// </summary>
        private readonly NetMQPoller reqQueuePoller;
        /// <summary>
        /// Decides where ProcessReqmessage runs. The default calls it inline on the reqQueuePoller
        /// thread.
        /// </summary>
        private Action<SendOrPostCallback> Executer;

        internal NetMQMonitoredServer(MQConfig config, ITracing tracing, IMessageSerializer serializer, IMatrix counters, NetMQSocket receiver, NetMQPoller poller, NetMQSocket publisher, NetMQQueue<PubMessage> pubMessageQueue, NetMQQueue<ReqMessage> reqMessageQueue, NetMQTimer queueTimer)
        {
            this.config = config;
            this.tracing = tracing;
            this.matrix = counters;
            this.serializer = serializer;
            this.receiver = receiver;
            this.communicatePoller = poller;
            this.publisher = publisher;
            this.reqQueue = reqMessageQueue;
            this.repQueue = new NetMQQueue<RepMessage>();
            reqQueuePoller = new NetMQPoller { reqQueue };
            this.queueTimer = queueTimer;
            this.pubMessageQueue = pubMessageQueue;

            monitor = new global::NetMQ.Monitoring.NetMQMonitor(
                publisher,
                MONITORADDRESS,
                global::NetMQ.SocketEvents.All
            );

            monitor.Accepted += OnAccepted;
            monitor.Disconnected += OnDisconnected;
            monitor.StartAsync();
            //注册监听消息处理
            Connect(config.RequestResponseAddress, config.PubSubAddress);
            // Set last, after all handlers are wired. SetExecuter ignores null, so this default
            // stays in place unless a non-null replacement is supplied.
            SetExecuter(DefaultExecute);
        }

        private void OnAccepted(object sender, global::NetMQ.Monitoring.NetMQMonitorSocketEventArgs e)
        {
            Connected?.Invoke(this, null);
        }

        private void OnDisconnected(object sender, global::NetMQ.Monitoring.NetMQMonitorSocketEventArgs e)
        {
            DisConnected?.Invoke(this, null);
        }

        /// <summary>
        ///     寻址回调(server)
        /// </summary>
        public event Func<ReqMessage, RepMessage> TaskExecute;

        /// <summary>
        ///     寻址回调(server),和上面的委托区别暂时没有，因为在客户端不熟悉的情况下，还是按照数据照搬过来，所以写了2份
        /// </summary>
        public event EventHandler<RepMessage> TaskRefExecute;

        /// <summary>
        ///     打Log后发布消息的事件(server)
        /// </summary>
        public event EventHandler CoreTimerElapsed;

        public event EventHandler Connected;

        public event EventHandler DisConnected;

        /// <summary>
        /// Adds the receiver, timer, reply queue and publish queue to communicatePoller. reqQueue
        /// already belongs to reqQueuePoller from the constructor, so only its handler is attached
        /// here.
        /// </summary>
        private void Connect(string requestAddress, string subAddress)
        {
            //Rep ->Server端往uri上获取消息
            receiver.Bind(requestAddress);

            receiver.ReceiveReady += OnReceiveReady;
            communicatePoller.Add(receiver);

            //Pub =>Server端往订阅的uri上发布消息
            publisher.Options.SetTcpKeepAlive();
            publisher.Bind(subAddress);
            queueTimer.Elapsed += QueueTimerOnElapsed;
            communicatePoller.Add(queueTimer);

            communicatePoller.Add(repQueue);
            reqQueue.ReceiveReady += OnTaskQueueReceiveReady;
            repQueue.ReceiveReady += OnResponseQueueReceiveReady;
            pubMessageQueue.ReceiveReady += PubMessageQueueOnReceiveReady;
            communicatePoller.Add(pubMessageQueue);

            matrix.DiagnosticServer.Connect();
        }

        private void OnResponseQueueReceiveReady(object sender, NetMQQueueEventArgs<RepMessage> e)
        {
            // Waits at most 50 ms. If another waiter took the item, the event is ignored.
            if (!e.Queue.TryDequeue(out var repMessage, TimeSpan.FromMilliseconds(50)))
            {
                return;
            }
            try
            {
                receiver.Send(repMessage, serializer);
            }
            catch (Exception ex)
            {
                tracing.Error("[内核通信-服务端-发布订阅消息]:" + ex.StackTrace);
                // Send errors are rethrown after logging, so they leave this handler.
                throw;
            }
        }

        private void PubMessageQueueOnReceiveReady(object sender, NetMQQueueEventArgs<PubMessage> e)
        {
            if (!e.Queue.TryDequeue(out var message, TimeSpan.FromMilliseconds(50)))
            {
                return;
            }
            try
            {
                matrix.RecordPublish();
                // A message with no Token gets the configured topic, so it is always sent with a
                // topic.
                CheckToken(message);
                //注意发送前必须先发送topic
                publisher.Send(message, serializer);
                tracing.Trace($"Publisher [{config.PubSubAddress}] publish message \n {serializer.Encode(message)}" +
                              $"\nWith Topic [{config.PubSubTopic}]");
            }
            catch (Exception ex)
            {
                tracing.Error("[内核通信-服务端-发布订阅消息]:" + ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Direct execution is not supported; work only reaches handlers through the request queue
        /// and the Executer.
        /// </summary>
        public void Execute(Action action)
        {
            throw new NotSupportedException();
        }

        public void RunAsync()
        {
            try
            {
                if (Executer == null)
                {
                    throw new Exception("can not run without an executer");
                }

                // Both pollers start on background threads and this method returns at once. Run
                // behaves the same way.
                communicatePoller.RunAsync();
                reqQueuePoller.RunAsync();
            }
            catch (Exception ex)
            {
                matrix.RecordServerError();
                tracing.Error("[内核通信-服务端-内核任务]:" + ex.Message + "," + ex.StackTrace);
                throw;
            }
        }

        public void Run()
        {
            RunAsync();
        }

        /// <summary>
        ///     发布消息
        /// </summary>
        /// <param name="message">消息</param>
        public void Publish(PubMessage message)
        {
            pubMessageQueue.Enqueue(message);
        }

        public async Task PublishAsync(PubMessage message, CancellationToken cancellationToken = new CancellationToken())
        {
            // The token only stops the enqueue if it is cancelled before the task starts.
            await Task.Run(() => { pubMessageQueue.Enqueue(message); }, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        ///     加载元数据
        /// </summary>
        /// <param name="types">消息类型集合</param>
        public void LoadMessageMetaData(IEnumerable<Type> types)
        {
            serializer.RegisterMessages(types);
        }

        public void SetExecuter(Action<SendOrPostCallback> action)
        {
            if (action == null)
            {
                return;
            }

            // Replacing the executer changes how every later request is dispatched, for example by
            // posting the callback to another context.
            this.Executer = action;
        }

        public Action<SendOrPostCallback> GetExecuter()
        {
            return Executer;
        }

        void DefaultExecute(SendOrPostCallback action)
        {
            action.Invoke(null);
        }

        public void Terminate()
        {
        }

        /// <summary>
        ///     释放资源
        /// </summary>
        public void Dispose()
        {
            // The timer is disabled and every handler detached before the pollers and queues are
            // disposed. Each poller is disposed before the queues it served, and the sockets come
            // last.
            queueTimer.Enable = false;
            queueTimer.Elapsed -= QueueTimerOnElapsed;
            receiver.ReceiveReady -= OnReceiveReady;
            reqQueue.ReceiveReady -= OnTaskQueueReceiveReady;
            repQueue.ReceiveReady -= OnResponseQueueReceiveReady;
            pubMessageQueue.ReceiveReady -= PubMessageQueueOnReceiveReady;

            matrix?.DiagnosticServer?.Dispose();

            communicatePoller.Remove(receiver);
            communicatePoller.Remove(repQueue);
            communicatePoller.Remove(queueTimer);
            communicatePoller.Remove(pubMessageQueue);
            communicatePoller.Dispose();
            pubMessageQueue.Dispose();
            repQueue.Dispose();

            reqQueuePoller.Remove(reqQueue);
            reqQueuePoller.Dispose();
            reqQueue.Dispose();

            receiver.Dispose();
            publisher.Dispose();

        }

        private void PublishHeartBeat()
        {
            // Goes through the publish queue like any other message, so the heartbeat uses the
            // same topic handling.
            Publish(new HeartBeatPubMessage { HeartBeatFlag = "HeartBeat." });
        }

        private void OnReceiveReady(object sender, NetMQSocketEventArgs e)
        {
            if (!e.IsReadyToReceive)
            {
                return;
            }

            try
            {
                var request = e.Socket.ReceiveMultipartMessage(4);

                matrix.RecordRequest();


                // The expected shape is [client identity, empty delimiter, payload]. Any other
                // count is logged, counted as a server error and dropped, with no reply sent.
                if (request.FrameCount != 3)
                {
                    throw new InvalidDataException($"{nameof(OnReceiveReady)},完整消息的Frame个数应该为{3},当前为{request.FrameCount}.");
                }

                var clientIdentifier = request[0];

                var reqBuffer = request[2].Buffer;
                // Taken before deserialization, so the recorded request time includes decoding.
                var timeInfo = Stopwatch.GetTimestamp();
                var receiveMessage = serializer.Decode<ReqMessage>(reqBuffer);
                // The sender identity is stored as the Token. ProcessReqmessage copies it to the
                // reply so the response can be routed back to the same client.
                receiveMessage.Token = clientIdentifier.ToByteArray();
                if (matrix.Enabled)
                {
                    // When metrics are enabled, a fresh counter is attached before the two
                    // timestamps below are recorded.
                    receiveMessage.TimeInfo = new PerformanceCounter();
                }

                receiveMessage.TimeInfo.RecordRequest(timeInfo);
                receiveMessage.TimeInfo.RecordRequestDeserialize(Stopwatch.GetTimestamp());
                reqQueue.Enqueue(receiveMessage);

                tracing.Trace($"Receiver [{config.RequestResponseAddress}] receive message\n {reqBuffer}" +
                              $"\nfrom client [{clientIdentifier?.ConvertToString(Encoding.UTF8)}]");
            }
            catch (Exception ex)
            {
                tracing.Error("[内核通信-服务端-收取消息]:" + ex.Message, ex);
                matrix.RecordServerError();
                return;
            }
        }

        private void OnTaskQueueReceiveReady(object sender, NetMQQueueEventArgs<ReqMessage> e)
        {
            // new TimeSpan(100) is 100 ticks, which is 10 microseconds, so this barely waits
            // compared with the 50 ms used by the other queues.
            if (!e.Queue.TryDequeue(out var receiveMessage, new TimeSpan(100)))
            {
                return;
            }
            // The closure captures this request, so an Executer that defers the callback still
            // processes the right message.
            Executer.Invoke((_) => { ProcessReqmessage(receiveMessage); });
        }

        private void ProcessReqmessage(ReqMessage req)
        {
            RepMessage repMessage;

            try
            {
                // Taken before the handler runs, so the difference between Queue and Execute
                // measures handler time.
                var queueTime = Stopwatch.GetTimestamp();
                // A missing handler or a null result becomes an error reply with Status -1. With
                // several subscribers, only the last one's return value is used.
                repMessage = TaskExecute?.Invoke(req) ?? GenerateErrorMessage("消息处理失败.");
                if (matrix.Enabled)
                {
                    repMessage.TimeInfo = new PerformanceCounter();
                }

                repMessage.TimeInfo.RecordRequest(req.TimeInfo?.Request ?? 0);
                repMessage.TimeInfo.RecordRequestDeserialize(req.TimeInfo?.RequestDeserialize ?? 0);
                repMessage.TimeInfo.RecordQueue(queueTime);
                repMessage.TimeInfo.RecordExecute(Stopwatch.GetTimestamp());
            }
            catch (Exception ex)
            {
                // Handler exceptions are turned into an error reply instead of being dropped, so
                // the client still receives an answer.
                repMessage = GenerateErrorMessage("[内核通信-服务端-执行寻址/操作]:" + ex.Message + "," + ex.StackTrace);
                matrix.RecordServerError();
            }

            // Set outside the try block, so error replies also carry the request's Token and Id.
            repMessage.Token = req.Token;
            repMessage.Id = req.Id;
            repQueue.Enqueue(repMessage);
            matrix.RecordResponse();
        }

        private void CheckToken(PubMessage message)
        {
            if (message.Token == null)
            {
                message.Token = Encoding.UTF8.GetBytes(config.PubSubTopic);
            }
        }

        private void QueueTimerOnElapsed(object sender, NetMQTimerEventArgs e)
        {
            // A heartbeat is published on every tick, whether or not metrics are enabled.
            PublishHeartBeat();

            //如果日志服务器没有开启则不进行统计操作
            if (!matrix.Enabled)
            {
                return;
            }

            matrix.CurrentCounter.Queue = reqQueue.Count();

            matrix.Write();
            // Resetting after Write makes each written sample cover only the interval since the
            // previous tick.
            matrix.CurrentCounter.Reset();
        }

        private static RepMessage GenerateErrorMessage(string errMessage)
        {
            return new ErrorRepMessage { Status = -1, Error = errMessage };
        }
    }
}
