/*
 * Exposes STADispatcher as a SynchronizationContext, so code that posts or sends through this
 * context ends up on a single STA thread. Post always queues, even when called from that thread.
 * Send runs inline on that thread and, from any other thread, blocks until the callback finishes.
 */
using System;
using System.Threading;

namespace LuaNet
{
    /// <summary>
    /// 用于接管当前上下文的上下文
    /// 保证在其他线程上工作 可以回调当前线程
    /// 当前上下文使用Invoke会直接调用若使用BeginInvoke或者Post仍然会将信息加入队列
    /// </summary>
    internal class STASynchronizationContext : SynchronizationContext, IDisposable
    {
        /// <summary>
        /// 内部STA辅助线程
        /// <seealso cref="STADispatcher"/>
        /// </summary>
        private STADispatcher dispatcher;

        /// <summary>
        /// 构造STA上下文
        /// </summary>
        public STASynchronizationContext()
        {
            // Each context owns a new dispatcher, and therefore its own thread, which runs until
            // Dispose.
            this.dispatcher = new STADispatcher();
        }

        /// <summary>
        /// 无阻塞调用
        /// </summary>
        /// <param name="d"></param>
        /// <param name="state"></param>
        public override void Post(SendOrPostCallback d, object state)
        {
            dispatcher.BeginInvoke(d, state);
        }

        /// <summary>
        /// 阻塞调用
        /// </summary>
        /// <param name="d"></param>
        /// <param name="state"></param>
        public override void Send(SendOrPostCallback d, object state)
        {
            dispatcher.Invoke(d, state);
        }

        /// <summary>
        /// 由于控制权会被接管应该返回自身
        /// </summary>
        /// <returns></returns>
        public override SynchronizationContext CreateCopy()
        {
            // Returning this instead of a copy keeps every copy on the same dispatcher thread and
            // queue.
            return this;
        }

        #region 性能监视
        public long PushedWorks { get { return dispatcher.PushedWorks; } }
        public long PumpedWorks { get { return dispatcher.PumpedWorks; } }
        public int QueueCount { get { return dispatcher.QueueCount; } }
        #endregion
        #region IDisposable
        public void Dispose()
        {
            dispatcher.Dispose();
        }
        #endregion
    }
}
