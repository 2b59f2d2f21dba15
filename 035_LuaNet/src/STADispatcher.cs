/*
 * Runs callbacks on one dedicated single-threaded-apartment thread that is fed from a WorkQueue.
 * Invoke queues a Send item and blocks the caller on its wait handle until the thread has run it,
 * then rethrows any exception the item caught. BeginInvoke queues a Post item and returns at once.
 * The thread loops in Run, taking items in push order and calling Handle on each. Dispose sets a
 * stop event and kills the queue's reader so a blocked Run returns, then joins the thread.
 */
using System;
using System.Runtime.Remoting.Messaging;
using System.Security;
using System.Threading;

namespace LuaNet
{
    /// <summary>
    /// STA辅助线程
    /// </summary>
    internal class STADispatcher : IDisposable 
    {
        /// <summary>
        /// 初始化
        /// </summary>
        internal STADispatcher()
        {
            // The queue is created before the thread starts, so Run never sees a null field.
            pumps = new WorkQueue<SendOrPostCallbackWork>();
            dispatcherThread = new Thread(Run);
            dispatcherThread.Name = "STA Dispatch Thread";
            // SetApartmentState throws once a thread has started, so it must come before Start;
            // the thread stays STA for its whole life.
            dispatcherThread.SetApartmentState(ApartmentState.STA);
            dispatcherThread.Start();
        }

        /// <summary>
        /// 辅助线程
        /// </summary>
        private Thread dispatcherThread;
        /// <summary>
        /// 内部信息泵队列
        /// </summary>
        private WorkQueue<SendOrPostCallbackWork> pumps;

        /// <summary>
        /// _disposing is true only while Dispose(true) runs, and during that window Invoke and
        /// BeginInvoke drop calls without error.
        /// </summary>
        private bool _disposing = false;
        private bool _disposed = false;

        /// <summary>
        /// STA辅助线程停止事件
        /// </summary>
        private ManualResetEvent stopEvent = new ManualResetEvent(false);

        /// <summary>
        /// 等待调用方法
        /// </summary>
        /// <param name="method"></param>
        /// <param name="arg"></param>
        internal void Invoke(SendOrPostCallback method, object arg)
        {
            if (_disposing)
                return;

            InvokeImpl(method, arg);
        }

        /// <summary>
        /// 无等待调用方法
        /// </summary>
        /// <param name="method"></param>
        /// <param name="arg"></param>
        internal void BeginInvoke(SendOrPostCallback method, object arg)
        {
            if(_disposing)
                return;

            BeginInvokeImpl(method, arg);
        }

        
        /// <summary>
        /// 无等待调用方法
        /// </summary>
        /// <param name="method"></param>
        /// <param name="args"></param>
        [SecuritySafeCritical]
        private void BeginInvokeImpl(SendOrPostCallback method, object args)
        {
            if (method == null)
            {
                throw new ArgumentNullException("method");
            }

            //不同上下文需要通过STA调用
            pumps.Push(new SendOrPostCallbackWork(method, args, WorkType.Post));
        }

        /// <summary>
        /// 等待调用方法
        /// </summary>
        /// <param name="method"></param>
        /// <param name="args"></param>
        [SecuritySafeCritical]
        private void InvokeImpl(SendOrPostCallback method, object args)
        {
            if (method == null)
            {
                throw new ArgumentNullException("method");
            }

            //当前上下文STA可直接调用不加入队列
            if (CheckAccess())
            {
                // On the dispatcher thread itself the callback runs inline, because queuing it and
                // then waiting would block the only thread that could run it.
                method(args);
                return;
            }
            //构造工作内容
            var work = new SendOrPostCallbackWork(method, args, WorkType.Send);

            //不同上下文需要通过STA调用
            pumps.Push(work);

            //等待执行完成
            work.AsyncCompletedWaitHandle.WaitOne();

            //抛出异常
            if (work.Exception != null)
                throw work.Exception;
        }

        /// <summary>
        /// 辅助线程主方法
        /// </summary>
        private void Run()
        {
            // The loop ends only when stopEvent is set. WaitOne(0) just polls the event between
            // items, and the actual blocking happens inside Pump.
            try
            {
                while (true)
                {
                    //STA辅助线程停止事件
                    if (stopEvent.WaitOne(0))
                        break;

                    // After KillReader, Pump returns null when the queue is empty, so the null
                    // check skips dispatch and the loop goes back to the stop test.
                    var work = pumps.Pump();

                    if (work != null)
                        DispatchMessage(work);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// STA线程Id
        /// </summary>
        internal int ManagedThreadId
        {
            get
            {
                return dispatcherThread.ManagedThreadId;
            }
        }

        /// <summary>
        /// 分发消息
        /// </summary>
        /// <param name="msg"></param>
        [SecurityCritical]
        private void DispatchMessage(SendOrPostCallbackWork msg)
        {
            msg.Handle();
        }

        /// <summary>
        /// 检查是否在STA辅助线程上下文
        /// </summary>
        /// <returns></returns>
        private bool CheckAccess()
        {
            // Comparing against the current thread tells whether the caller is already running on
            // the dispatcher thread.
            return dispatcherThread == Thread.CurrentThread;
        }

        /// <summary>
        /// 停止辅助线程
        /// </summary>
        private void Stop()
        {
            // The stop event is set before the reader is killed, so when Pump wakes, the loop's
            // next check sees the event and exits instead of waiting again.
            stopEvent.Set();            //停止辅助线程
            pumps.KillReader();         //停止队列

            // Join blocks until Run has returned, so the queue is no longer being read when it is
            // disposed.
            dispatcherThread.Join();

            pumps.Dispose();
        }

        #region Performance
        /// <summary>
        /// These counters pass through from the queue for monitoring; QueueCount reads the live
        /// queue size under the queue's lock.
        /// </summary>
        internal long PushedWorks { get { return pumps.PushedWorks; } }
        internal long PumpedWorks { get { return pumps.PumpedWorks; } }
        internal int QueueCount { get { return pumps.Count; } }
        #endregion

        #region IDisposable
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            // _disposed makes repeated Dispose calls no-ops, and the stop event is released even
            // when disposing is false.
            if (!_disposed)
            {
                if (disposing)
                {
                    try
                    {
                        _disposing = true;

                        Stop();

                        pumps.Dispose();

                        dispatcherThread.Abort();
                    }
                    finally
                    {
                        _disposing = false;
                    }
                }

                if (stopEvent != null)
                {
                    stopEvent.Dispose();
                    stopEvent = null;
                }

                _disposed = true;
            }
        }
        #endregion
    }
}
