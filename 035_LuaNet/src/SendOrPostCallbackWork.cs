/*
 * Holds one queued callback with its argument and mode, and Handle runs it on the dispatcher
 * thread. A Send item records any exception and signals a manual-reset event when done; the
 * blocked caller waits on that event and then reads Exception. A Post item just calls the
 * callback, with no signal and no exception capture.
 */
using System;
using System.Runtime.Remoting.Messaging;
using System.Threading;

namespace LuaNet
{
    /// <summary>
    /// 异步调用类型
    /// </summary>
    internal enum WorkType
    {
        /// <summary>
        /// Send means a caller is blocked waiting for completion; Post means nobody waits for the
        /// result.
        /// </summary>
        Send = 0,
        Post = 1,
    }

    /// <summary>
    /// 异步工作内容
    /// </summary>
    internal class SendOrPostCallbackWork : IDisposable
    {
        /// <summary>
        /// 初始化类型
        /// </summary>
        /// <param name="callBack"></param>
        /// <param name="args"></param>
        /// <param name="type"></param>
        internal SendOrPostCallbackWork(SendOrPostCallback callBack, object args, WorkType type)
        {
            this.SendOrPostCallback = callBack;
            this.Args = args;
            this.WorkType = type;
        }

        /// <summary>
        /// 传输内容
        /// </summary>
        internal SendOrPostCallback SendOrPostCallback { get; private set; }

        /// <summary>
        /// 传输参数
        /// </summary>
        internal object Args { get; private set; }

        /// <summary>
        /// 工作类型
        /// </summary>
        internal WorkType WorkType { get; private set; }

        /// <summary>
        /// 处理过程中产生的异常
        /// </summary>
        internal Exception Exception { get; private set; }

        /// <summary>
        /// 处理
        /// </summary>
        internal void Handle()
        {
            // Exception is cleared first so a stale value never shows if the same item is handled
            // again.
            this.Exception = null;

            if (this.WorkType == WorkType.Send)
            {
                Send();
            }
            else
            {
                Post();
            }
        }

        /// <summary>
        /// Send需完成等待
        /// </summary>
        private void Send()
        {
            // The event is set in finally, so the waiting caller wakes whether the callback
            // returns or throws. The exception is handed over to the caller instead of escaping
            // onto the dispatcher thread.
            try
            {
                SendOrPostCallback(Args);
            }
            catch (Exception ex)
            {
                Exception = ex;
            }
            finally
            {
                asyncWaitHandle.Set();
            }
        }

        /// <summary>
        /// Post可无等待
        /// </summary>
        private void Post()
        {
            // Exceptions are not caught here and propagate to whoever called Handle.
            SendOrPostCallback(Args);
        }

        #region IAsyncResult
        /// <summary>
        /// 等待完成句柄
        /// </summary>
        internal WaitHandle AsyncCompletedWaitHandle
        {
            get
            {
                return asyncWaitHandle;
            }
        }
        #endregion
        #region IDisposable
        /// <summary>
        /// 在异步调用执行<see cref="Send"/>完成是使用的同步对象
        /// </summary>
        private ManualResetEvent asyncWaitHandle = new ManualResetEvent(false);

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool isDisposed = false;

        /// <summary>
        /// Only the event needs releasing, and isDisposed makes later calls no-ops.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (isDisposed)
                return;

            if(asyncWaitHandle!=null)
            {
                asyncWaitHandle.Dispose();
                asyncWaitHandle = null;
            }

            isDisposed = true;
        }
        #endregion
    }
}
