/*
 * Puts messages onto NetMQ sockets. A message is encoded with the given serializer and sent as
 * four frames: its Token, an empty delimiter frame, the payload, and the send time as a UTF-8
 * Stopwatch timestamp string. Send blocks the caller, while SendAsync moves the blocking send onto
 * the thread pool. Both fail with TimeoutException if the socket does not take the message within
 * 2000 ms.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Threading.Tasks;
using NetMQ;
using Bravevia.Phoenix.Messaging.Serializer;

namespace Bravevia.Phoenix.Messaging
{
    internal static class SocketExtensions
    {
        #region Public Methods and Operators
        
        /// <summary>
        /// 发送信息
        /// </summary>        
        public static void Send(this IOutgoingSocket socket, MessageBase message, IMessageSerializer serializer)
        {
            // Marks the response-serialize stage just before encoding; a message without TimeInfo
            // skips the mark. SendAsync records no timing mark.
            message.TimeInfo.RecordResponseSerialize(Stopwatch.GetTimestamp());
            var messageRaw = serializer.Encode(message);

            Send(socket, message.Token, messageRaw);
        }

        /// <summary>
        /// 发布信息
        /// </summary>        
        public static async Task SendAsync(this IOutgoingSocket socket, MessageBase message, IMessageSerializer serializer)
        {
            var messageRaw = serializer.Encode(message);
            // Encoding runs on the caller's thread before Task.Run. A timeout thrown inside
            // surfaces when the returned task is awaited.
            await Task.Run(() => Send(socket, message.Token, messageRaw)).ConfigureAwait(false);
        }

        #endregion

        #region Methods

        internal static void SetTcpKeepAlive(this SocketOptions options)
        {
            options.TcpKeepalive = true;
            // Keepalive probes start after 10 seconds of idle time and repeat every second.
            options.TcpKeepaliveIdle = TimeSpan.FromSeconds(10);
            options.TcpKeepaliveInterval = TimeSpan.FromSeconds(1);
        }

        private static void Send(this IOutgoingSocket socket, byte[] token, byte[] message)
        {
            // The timestamp is taken before the frames are built and is sent as decimal text. It
            // compares meaningfully only against the same machine's Stopwatch.
            var timestamp = Stopwatch.GetTimestamp();
            var messageMultipart = new NetMQMessage(4);

            messageMultipart.Append(token);
            // The empty frame separates the token envelope from the body, following ZeroMQ's usual
            // multipart layout.
            messageMultipart.AppendEmptyFrame();
            messageMultipart.Append(new NetMQFrame(message));
            messageMultipart.Append(new NetMQFrame(timestamp.ToString(), Encoding.UTF8));

            if (!socket.TrySendMultipartMessage(TimeSpan.FromMilliseconds(2000), messageMultipart))
            {
                throw new TimeoutException("发布消息超时.");
            }
        }
        #endregion
    }
}
