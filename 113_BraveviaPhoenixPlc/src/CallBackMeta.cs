/*
 * Wraps a SendOrPostCallback and an optional state object as an entry for the major queue, passing
 * both to the MajorMeta base. Its ToString gives the one-line text that
 * MajorQueueDispatcher.SnapshotMajorQueue prints for each pending entry.
 */
using System.Threading;

namespace Bravevia.Phoenix.Plc
{
    /// <summary>
    /// 回调委托元数据
    /// </summary>
    public class CallBackMeta : MajorMeta
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public CallBackMeta(SendOrPostCallback callback) :
                base (callback)
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CallBackMeta(SendOrPostCallback callback, object state) :
            base(callback, state)
        { }

        /// <summary>
        /// 格式化
        /// </summary>
        public override string ToString()
        {
            // A null State is left out of the text, e.g. "Type:CallBackMeta;", so ToString is
            // never called on null.
            if (State != null)
            {
                return string.Format("Type:{0}; State:{1};",
                    typeof(CallBackMeta).Name, State.ToString());
            }

            return string.Format("Type:{0};", typeof(CallBackMeta).Name);
        }
    }
}
