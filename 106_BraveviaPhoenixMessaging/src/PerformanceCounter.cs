/*
 * Carries timing marks for one message across the wire. Each ProtoMember slot holds a raw
 * Stopwatch timestamp for one stage, from Start through serialization, transport, queueing and
 * execution to End. Each Record extension method writes one slot and does nothing when a message
 * has no counter, so messages without TimeInfo skip timing. GetMicroSeconds converts tick counts
 * into microseconds.
 */
using System.Diagnostics;
using ProtoBuf;

namespace Bravevia.Phoenix.Messaging
{
    /// <summary>
    /// 性能计数器，用来统计每步花费的时间,粒度为微秒
    /// </summary>
    [ProtoContract]
    public class PerformanceCounter
    {
        #region Public Properties

        /// <summary>
        /// The slots hold Stopwatch ticks exactly as passed to the Record methods, not
        /// microseconds. Subtracting two slots gives a stage's length, but only for marks taken
        /// against the same machine's Stopwatch.
        /// </summary>
        [ProtoMember(1)]
        public long Start { get; set; }

        [ProtoMember(2)]
        public long RequestSerialize { get; set; }

        [ProtoMember(3)]
        public long Request { get; set; }

        [ProtoMember(4)]
        public long RequestDeserialize { get; set; }

        [ProtoMember(5)]
        public long Queue { get; set; }

        [ProtoMember(6)]
        public long Execute { get; set; }

        [ProtoMember(7)]
        public long ResponseSerialize { get; set; }

        [ProtoMember(8)]
        public long Response { get; set; }

        [ProtoMember(9)]
        public long End { get; set; }

        /// <summary>
        /// None of the Record methods below writes Total.
        /// </summary>
        [ProtoMember(10)]
        public long Total { get; set; }

        #endregion
    }
}

namespace Bravevia.Phoenix.Messaging
{
    internal static class PerformanceCounterExtension
    {
        #region Public Methods and Operators

        /// <summary>
        ///  获取微秒级时间戳
        /// </summary>
        public static long GetMicroSeconds(this long timeStamp)
        {
            // Divides by the number of ticks per microsecond. With Stopwatch.Frequency at
            // 10,000,000 the divisor is 10, so 25,000 ticks become 2,500 µs. The divisor is itself
            // an integer division, rounded down.
            return timeStamp / (Stopwatch.Frequency / (1000L * 1000L));
        }
        #endregion
        #region Methods

        internal static long GetCurrentTimeStamp(this PerformanceCounter timeStamp)
        {
            // The receiver is ignored, so this can be called on a null counter and always returns
            // the current Stopwatch timestamp.
            return Stopwatch.GetTimestamp();
        }

        internal static void RecordStart(this PerformanceCounter timeInfo, long timeStamp)
        {
            // Each Record method returns quietly on a null counter and otherwise overwrites its
            // slot. Calling one twice keeps only the later mark.
            if (timeInfo == null)
            {
                return;
            }
            timeInfo.Start = timeStamp;
        }

        internal static void RecordRequestSerialize(this PerformanceCounter timeInfo, long timeStamp)
        {
            if (timeInfo == null)
            {
                return;
            }
            timeInfo.RequestSerialize = timeStamp;
        }

        internal static void RecordRequest(this PerformanceCounter timeInfo, long timeStamp)
        {
            if (timeInfo == null)
            {
                return;
            }
            timeInfo.Request = timeStamp;
        }

        internal static void RecordRequestDeserialize(this PerformanceCounter timeInfo, long timeStamp)
        {
            if (timeInfo == null)
            {
                return;
            }
            timeInfo.RequestDeserialize = timeStamp;
        }

        internal static void RecordQueue(this PerformanceCounter timeInfo, long timeStamp)
        {
            if (timeInfo == null)
            {
                return;
            }
            timeInfo.Queue = timeStamp;
        }

        internal static void RecordExecute(this PerformanceCounter timeInfo, long timeStamp)
        {
            if (timeInfo == null)
            {
                return;
            }
            timeInfo.Execute = timeStamp;
        }

        internal static void RecordResponseSerialize(this PerformanceCounter timeInfo, long timeStamp)
        {
            if (timeInfo == null)
            {
                return;
            }
            timeInfo.ResponseSerialize = timeStamp;
        }

        internal static void RecordResponse(this PerformanceCounter timeInfo, long timeStamp)
        {
            if (timeInfo == null)
            {
                return;
            }
            timeInfo.Response = timeStamp;
        }

        internal static void RecordEnd(this PerformanceCounter timeInfo, long timeStamp)
        {
            if (timeInfo == null)
            {
                return;
            }
            timeInfo.End = timeStamp;
        }
        #endregion
    }
}
