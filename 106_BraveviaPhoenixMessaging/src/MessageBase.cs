using System;

namespace Bravevia.Phoenix.Messaging
{
    /// <summary>
    /// 消息的基类
    /// </summary>
    [Message]
    public abstract class MessageBase
    {
        /// <summary>
        /// Routing identity of the peer. It is sent as the first frame of every outgoing message.
        /// </summary>
        public byte[] Token { get; set; }

        /// <summary>
        /// 消息的唯一标识
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 消息的到达时间
        /// </summary>
        public DateTime CreateTime = DateTime.Now;

        /// <summary>
        /// 消息的来源
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// May be null. All Record extensions ignore a null counter, so timing is then skipped
        /// silently.
        /// </summary>
        public PerformanceCounter TimeInfo { get; set; }
    }
}
