/*
 * Holds a callback and its state, which MajorQueueDispatcher.Run reads from each pumped entry and
 * hands to PLC.Runtime.Application.PostMajor. The constructors set both values. The parameterless
 * and one-argument constructors chain to the two-argument one, passing null for whatever is
 * missing. The setters are protected, so only subclasses can change the values afterwards.
 */
using System.Threading;

namespace Bravevia.Phoenix.Plc
{
    /// <summary>
    /// 主线程元数据
    /// </summary>
    public abstract class MajorMeta : MetaBase
    {
        /// <summary>
        /// 状态
        /// </summary>
        public object State
        {
            get; protected set;
        }

        /// <summary>
        /// 委托句柄
        /// </summary>
        public SendOrPostCallback Callback
        {
            get; protected set;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public MajorMeta()
            : this(null, null)
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        public MajorMeta(SendOrPostCallback callback)
            : this(callback, null)
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        public MajorMeta(SendOrPostCallback callback, object state)
        {
            State = state;
            Callback = callback;
        }

        /// <summary>
        /// 格式化
        /// </summary>
        public override string ToString()
        {
            // The null-conditional call means a null State gives "Path:, Type:MajorMeta";
            // CallBackMeta overrides this text.
            return string.Format("Path:{0}, Type:MajorMeta", State?.ToString());
        }
    }
}
