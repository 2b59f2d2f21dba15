/*
 * Runs queued tasks one after another on a single dedicated loop. Execute schedules an action onto
 * this scheduler, and QueueTask adds it to a blocking queue and signals an auto-reset event. Run,
 * on the caller's thread or on a new thread from RunAsync, waits for that signal and then drains
 * the queue. Nothing runs until Run or RunAsync has been called, and Dispose clears the running
 * flag and wakes the loop so it can leave.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Bravevia.Phoenix.Messaging.DirectChannel
{
    internal class MQTaskScheduler : TaskScheduler, IDisposable
    {
        private readonly BlockingCollection<Task> queue = new BlockingCollection<Task>();
        private readonly AutoResetEvent resetEvent = new AutoResetEvent(false);
        private bool disposed;
        private bool isRunning;

        public Task Execute(Action action)
        {
            // HideScheduler makes code inside the action see the default scheduler as current, so
            // tasks it starts do not also land on this single loop.
            return Task.Factory.StartNew(action
                , CancellationToken.None
                , TaskCreationOptions.HideScheduler
                , this);
        }

        public void RunAsync()
        {
            // The new thread is a foreground thread, so it keeps the process alive while the loop
            // is running.
            new Thread(Run).Start();
        }

        public void Run()
        {
            isRunning = true;

            while (isRunning)
            {
                // Several Set calls made while the loop is busy collapse into one wake-up. The
                // inner loop then drains every queued task, so none is left waiting.
                resetEvent.WaitOne();
                while (true)
                {
                    Task task;
                    if (!queue.TryTake(out task))
                        break;

                    if (task == null)
                        return;

                    TryExecuteTask(task);
                }
            }
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            return queue.ToArray();
        }

        protected override void QueueTask(Task task)
        {
            if (disposed)
                throw new ObjectDisposedException(typeof(MQTaskScheduler).FullName);

            if (task == null)
                throw new ArgumentNullException("task");

            try
            {
                queue.TryAdd(task);
                resetEvent.Set();
            }
            catch (ObjectDisposedException ex)
            {
                throw new ObjectDisposedException(typeof(MQTaskScheduler).FullName, ex);
            }
        }

        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            if (disposed)
                throw new ObjectDisposedException(typeof(MQTaskScheduler).FullName);

            // A task that is already in the queue is left for the loop, which keeps execution on
            // the loop thread. A task that was never queued may run inline on the calling thread.
            return !taskWasPreviouslyQueued && TryExecuteTask(task);
        }

        public void Dispose()
        {
            if (this.disposed)
                return;

            isRunning = false;
            resetEvent.Set();
            resetEvent.Dispose();
            this.disposed = true;
        }
    }
}
