/*
 * Talks to the server through two sockets: a dealer for request and reply, and a subscriber for
 * published messages. Request lets one caller at a time use the dealer under requestLock. It sends
 * the frames [empty, payload] and then reads replies until one carries the request's Id or
 * MQConfig.TimeOut runs out. Any failure comes back as an error reply instead of an exception.
 * Only the subscriber, plus the optional monitor, runs on the poller, so SubscribedDataReceived
 * and the connection events are raised on the poller thread. Dispose stops the poller before it
 * closes the sockets.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using NetMQ;
using NetMQ.Monitoring;
using NetMQ.Sockets;
using Bravevia.Phoenix.Messaging.Diagnostics;
using Bravevia.Phoenix.Messaging.Serializer;

namespace Bravevia.Phoenix.Messaging.NetMQ
{
    /// <summary>
    /// Client of NetMQMonitoredServer. Requests go out on a dealer socket as [empty, payload], one at
    /// a time; published messages arrive on a subscriber socket, run by its own poller.
    /// </summary>
    internal sealed class NetMQMonitoredClient : IMonitoredMQClient
    {
        private readonly MQConfig config;
        private readonly ITracing tracing;
        private readonly IMessageSerializer serializer;
        private readonly IMatrix matrix;
        /// <summary>
        /// The requester is never added to the poller. It is used synchronously and only inside
        /// requestLock, because a NetMQ socket must not be used from several threads at once.
        /// </summary>
        private readonly DealerSocket requester = new DealerSocket();
        private readonly SubscriberSocket subscriber = new SubscriberSocket();
        private readonly NetMQPoller poller;
        private readonly NetMQMonitor monitor;
        private readonly object requestLock = new object();

        internal NetMQMonitoredClient(MQConfig config, ITracing tracing, IMessageSerializer serializer, IMatrix matrix, bool hasMonitor)
        {
            this.config = config;
            this.tracing = tracing;
            this.serializer = serializer;
            this.matrix = matrix;
            subscriber.ReceiveReady += OnSubscriberReceiveReady;
            poller = new NetMQPoller { subscriber };
            if (hasMonitor)
            {
                // A Guid in the inproc address keeps monitors of several clients in one process
                // from clashing. Only connect and disconnect events of the subscription link are
                // watched.
                monitor = new NetMQMonitor(subscriber, $"inproc://clientMonitor-{Guid.NewGuid()}.inproc",
                    SocketEvents.Connected | SocketEvents.Disconnected);
                monitor.Connected += (s, e) => Connected?.Invoke(this, EventArgs.Empty);
                monitor.Disconnected += (s, e) => DisConnected?.Invoke(this, EventArgs.Empty);
                // Attaching the monitor to the poller makes its events fire on the same poller
                // thread as subscription messages.
                monitor.AttachToPoller(poller);
            }
        }

        public event EventHandler Connected;

        public event EventHandler DisConnected;

        public event EventHandler<PubMessage> SubscribedDataReceived;

        /// <summary>
        /// Besides the server's own topic (heartbeats), receives messages published under this topic.
        /// </summary>
        public void Subscribe(string topic)
        {
            subscriber.Subscribe(topic);
        }

        public void Connect()
        {
            // Only the request link gets TCP keep-alive; the subscriber is left with default
            // options.
            requester.Options.SetTcpKeepAlive();
            requester.Connect(config.RequestResponseAddress);
            subscriber.Connect(config.PubSubAddress);
            // The server's own topic is subscribed on every Connect. Subscribe can add more topics
            // before or after this call.
            subscriber.Subscribe(config.PubSubTopic);
            // RunAsync starts the poller on its own thread, and subscription callbacks begin from
            // this point.
            poller.RunAsync();
        }

        /// <summary>
        /// Waits MQConfig.TimeOut for the reply with the request's Id; a timeout, an error reply or a
        /// failure comes back as a reply with Status -1 and Error set.
        /// </summary>
        public TOutMessage Request<TInMessage, TOutMessage>(TInMessage message)
            where TInMessage : MessageBase
            where TOutMessage : RepMessage
        {
            try
            {
                // The caller's message gets a new Id when it has none. That Id is the only thing
                // used to match the reply.
                if (string.IsNullOrEmpty(message.Id))
                {
                    message.Id = Guid.NewGuid().ToString();
                }
                var request = new NetMQMessage(2);
                // The empty frame in front of the payload is the delimiter that the router side
                // expects.
                request.AppendEmptyFrame();
                request.Append(serializer.Encode(message));
                lock (requestLock)
                {
                    // The same timeout bounds both the send and the wait for a reply, so with
                    // TimeOut 3000 a call can take up to about 6 s: 3 s to send plus 3 s after the
                    // send.
                    var timeout = TimeSpan.FromMilliseconds(MQConfig.TimeOut);
                    if (!requester.TrySendMultipartMessage(timeout, request))
                    {
                        return ClientError<TOutMessage>("请求发送超时.");
                    }
                    var deadline = DateTime.UtcNow + timeout;
                    NetMQMessage reply = null;
                    while (true)
                    {
                        // The remaining time is recomputed on every pass. Skipped stale replies
                        // therefore use up the same budget, and the wait never runs past the
                        // deadline.
                        var left = deadline - DateTime.UtcNow;
                        if (left <= TimeSpan.Zero || !requester.TryReceiveMultipartMessage(left, ref reply))
                        {
                            return ClientError<TOutMessage>("执行超时");
                        }
                        // Reply frames: empty delimiter, payload, send timestamp. A late reply to an
                        // earlier timed-out request carries another Id and is skipped.
                        var response = serializer.Decode<RepMessage>(reply[1].Buffer);
                        if (response.Id != message.Id)
                        {
                            continue;
                        }
                        // The reply is decoded as RepMessage. If its runtime type is not
                        // TOutMessage, the caller gets an error reply carrying the reply's Error
                        // text.
                        return response as TOutMessage ?? ClientError<TOutMessage>(response.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                tracing.Error("[内核通信-客户端-请求响应消息]:" + ex.Message, ex);
                // Serializer and socket exceptions end up here. They are logged and, through
                // ClientError, counted in the matrix.
                return ClientError<TOutMessage>("[内核通信-客户端-请求响应消息]:" + ex.Message);
            }
        }

        /// <summary>
        /// The server runs handlers on the message object itself only in process (direct channel).
        /// </summary>
        public void Request<TMessage>(TMessage message) where TMessage : RepMessage
        {
            // Every call throws, whatever the message.
            throw new NotSupportedException();
        }

        public Task<TOutMessage> RequestAsync<TInMessage, TOutMessage>(TInMessage message,
            CancellationToken cancellationToken = default(CancellationToken))
            where TInMessage : MessageBase
            where TOutMessage : RepMessage
        {
            // The token can only stop the task before it starts. Once Request runs, it waits out
            // its own timeout.
            return Task.Run(() => Request<TInMessage, TOutMessage>(message), cancellationToken);
        }

        public void LoadMessageMetaData(IEnumerable<Type> types)
        {
            // The serializer is the instance the factory shares, so types registered here also
            // apply to the server and diagnostics built by the same factory.
            serializer.RegisterMessages(types);
        }

        public void Dispose()
        {
            // The poller is stopped first so that no receive callback runs while the monitor and
            // sockets are being disposed.
            if (poller.IsRunning)
            {
                poller.Stop();
            }
            monitor?.Dispose();
            poller.Dispose();
            subscriber.Dispose();
            requester.Dispose();
        }

        private void OnSubscriberReceiveReady(object sender, NetMQSocketEventArgs e)
        {
            try
            {
                // Frames: topic, empty delimiter, payload, send timestamp.
                var message = e.Socket.ReceiveMultipartMessage(4);
                // Only the third frame, the payload, is decoded; the topic and timestamp are
                // ignored.
                SubscribedDataReceived?.Invoke(this, serializer.Decode<PubMessage>(message[2].Buffer));
            }
            catch (Exception ex)
            {
                tracing.Error("[内核通信-客户端-订阅消息]:" + ex.Message, ex);
                // The exception is not rethrown, so one bad message does not stop the poller; it
                // is only logged and counted.
                matrix.RecordClientError();
            }
        }

        private TOutMessage ClientError<TOutMessage>(string error) where TOutMessage : RepMessage
        {
            matrix.RecordClientError();
            // The cast works when TOutMessage is RepMessage or another type that ErrorRepMessage
            // can be assigned to. Otherwise GenerateErrorResponse builds the reply, and Status -1
            // is set only on the first path.
            return new ErrorRepMessage { Status = -1, Error = error } as TOutMessage
                   ?? MessageExtensions.GenerateErrorResponse<TOutMessage>(error);
        }
    }
}
