/*
 * A FIFO of work items for one reader. Push enqueues under a lock and then releases a semaphore.
 * Pump blocks until either the semaphore or the kill event is signaled, then dequeues under the
 * same lock. Once KillReader sets the manual-reset kill event, every later Pump returns at once
 * with the next item, or default(T) when empty, which lets the owner drain and stop. Push and pump
 * totals are counted with Interlocked.
 */
namespace Bravevia.Phoenix.Framework
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using Bravevia.Phoenix.LogService;

    internal class WorkQueue<T> : IDisposable
    {
        private Queue<T> works;
        private Semaphore semaphore;
        private ManualResetEvent killReaderRE;
        private WaitHandle[] waitHandles;
        private long pushedWorks;
        private long pumpedWorks;
        private bool _InDisposing;
        private bool _disposed;

        internal WorkQueue()
        {
            this.works = new Queue<T>();
            // The semaphore starts at 0 with a maximum of int.MaxValue, so its count follows the
            // number of pushed items not yet waited for.
            this.semaphore = new Semaphore(0, 0x7fffffff);
            // The semaphore is index 0 for WaitAny, so while it still has a count, Pump takes a
            // permit even after the kill event is set.
            this.waitHandles = new WaitHandle[] { this.semaphore, this.killReaderRE = new ManualResetEvent(false) };
        }

        internal void Push(T data)
        {
            lock (this.works)
            {
                // The item is queued before the permit is released, so the reader is never woken
                // before the item is in the queue.
                this.works.Enqueue(data);
            }
            this.IncreasePush();
            this.semaphore.Release();
        }

        internal T Pump()
        {
            this.Wait();
            lock (this.works)
            {
                if (this.works.Count != 0)
                {
                    T work = this.works.Dequeue();
                    this.IncreasePump();
                    return work;
                }
            }
            // Reached after a wake by the kill event with an empty queue; for reference types the
            // caller gets null.
            return default(T);
        }

        private void Wait()
        {
            switch (WaitHandle.WaitAny(this.waitHandles))
            {
                case 0:
                    return;

                case 1:
                    return;

                case WaitHandle.WaitTimeout:
                    PhoenixLog.Service.Error("Timed out exception while waiting for semaphore.");
                    return;
            }
        }

        internal bool IsEmpty()
        {
            bool empty;
            lock (this.works)
            {
                empty = this.works.Count == 0;
            }
            return empty;
        }

        internal int Count
        {
            get
            {
                int count;
                lock (this.works)
                {
                    count = this.works.Count;
                }
                return count;
            }
        }

        internal void KillReader()
        {
            this.killReaderRE.Set();
        }

        internal void IncreasePush()
        {
            Interlocked.Increment(ref this.pushedWorks);
        }

        internal void IncreasePump()
        {
            Interlocked.Increment(ref this.pumpedWorks);
        }

        internal long PushedWorks
        {
            get
            {
                return this.pushedWorks;
            }
            private set
            {
                this.pushedWorks = value;
            }
        }

        internal long PumpedWorks
        {
            get
            {
                return this.pumpedWorks;
            }
            private set
            {
                this.pumpedWorks = value;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // This clears the queue and closes the handles without waking a blocked Pump, so
                // the reader has to be stopped first. Push and Pump then fail on the closed
                // handles.
                this._InDisposing = true;
                this.works.Clear();
                this.semaphore.Close();
                this.killReaderRE.Close();
                this._disposed = true;
            }
        }
    }
}
