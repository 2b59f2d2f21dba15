/*
 * A producer-consumer FIFO in which any thread may Push while a reader blocks in Pump until an
 * item arrives or the reader is killed. A lock on the inner queue guards the items and both
 * counters. A semaphore whose count tracks the queued items wakes the reader once per Push.
 * KillReader sets a manual-reset event that makes every later wait return at once, after which
 * Pump returns default(T) whenever the queue is empty.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace LuaNet
{
    /// <summary>
    /// 任务队列
    /// </summary>
    /// <typeparam name="T"></typeparam>
    internal class WorkQueue<T>:IDisposable
    {
        /// <summary>
        /// 等待监听队列
        /// </summary>
        private WaitHandle[] waitHandles;

        /// <summary>
        /// 初始化调用
        /// </summary>
        internal WorkQueue()
        {
            // Field initializers run before this body, so both handles already exist here. The
            // semaphore comes first, and since WaitAny reports the lowest signaled index, a queued
            // item is taken ahead of the kill signal.
            waitHandles=new WaitHandle[]{semaphore,killReaderRE};
        }

        /// <summary>
        /// 队列保护
        /// </summary>
        private Queue<T> works=new Queue<T>();

        private bool _InDisposing=false;
        private bool _disposed=false;

        /// <summary>
        /// 队列计数
        /// </summary>
        private Semaphore semaphore=new Semaphore(0,int.MaxValue);

        /// <summary>
        /// 停止工作队列
        /// </summary>
        private ManualResetEvent killReaderRE = new ManualResetEvent(false);

        /// <summary>
        /// 添加一个工作
        /// </summary>
        /// <param name="data"></param>
        internal void Push(T data)
        {
            lock (works)
            {
                works.Enqueue(data);
                IncreasePush();
            }

            // The semaphore is released outside the lock. After Dispose it is null, so the item is
            // queued without waking anyone.
            if(semaphore!=null)
                semaphore.Release();
        }

        /// <summary>
        /// 提取一个工作
        /// </summary>
        /// <returns></returns>
        internal T Pump()
        {
            Wait();

            lock (works)
            {
                // After a kill the wait can return with nothing queued, so the count is checked
                // before dequeuing.
                if (works.Count > 0)
                {
                    IncreasePump();
                    return works.Dequeue();
                }

                return default(T);
            }
        }

        /// <summary>
        /// 等待工作数量发生变化
        /// </summary>
        private void Wait()
        {
            WaitHandle.WaitAny(waitHandles);
        }

        /// <summary>
        /// 队列是否为空
        /// </summary>
        /// <returns></returns>
        internal bool IsEmpty()
        {
            lock (works)
            {
                return works.Count == 0;
            }
        }

        /// <summary>
        /// 队列数量
        /// </summary>
        internal int Count
        {
            get
            {
                lock (works)
                {
                    return works.Count;
                }
            }
        }

        /// <summary>
        /// 停止工作队列
        /// </summary>
        internal void KillReader()
        {
            killReaderRE.Set();
        }

        #region Performance

        /// <summary>
        /// 累计填充任务
        /// </summary>
        internal void IncreasePush()
        {
            // When the counter reaches long.MaxValue it goes back to 0 instead of overflowing to a
            // negative value.
            PushedWorks++;

            if (PushedWorks >= long.MaxValue)
                PushedWorks = 0;
        }

        /// <summary>
        /// 累计提取任务
        /// </summary>
        internal void IncreasePump()
        {
            PumpedWorks++;

            if (PumpedWorks >= long.MaxValue)
                PumpedWorks = 0;
        }

        internal long PushedWorks { get; private set; }

        internal long PumpedWorks { get; private set; }

        #endregion

        #region IDisposable
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    if(_InDisposing)
                        return;

                    try
                    {
                        _InDisposing=true;

                        // The reader is woken before the semaphore is closed so that a thread
                        // blocked in Wait is not left waiting, and _InDisposing stops a nested
                        // call from repeating these steps.
                        KillReader();

                        if (semaphore != null)
                        {
                            semaphore.Close();
                            works.Clear();
                            semaphore = null;
                        }
                    }
                    finally
                    {
                        _InDisposing=false;
                    }
                }

                _disposed = true;
            }
        }
        #endregion
    }
}
