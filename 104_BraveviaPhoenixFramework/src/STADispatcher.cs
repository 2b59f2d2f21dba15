/*
 * Runs callbacks on one dedicated background STA thread, which the constructor creates and starts.
 * Callers on other threads push work items onto a WorkQueue. Run loops on that thread, pumping one
 * item at a time, handling it and then letting Windows Forms process pending window messages.
 * Invoke blocks on the item's wait handle until the item has run and turns a callback failure into
 * an exception, while BeginInvoke only enqueues. Dispose sets the stop event and wakes the reader.
 * Run then leaves its loop, and Stop, still on the dispatcher thread, disposes the unrun items and
 * the queue.
 */
namespace Bravevia.Phoenix.Framework
{
    using Microsoft.Win32.SafeHandles;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Threading;
    using System.Windows.Forms;
    using Bravevia.Phoenix.LogService;

    internal class STADispatcher : IDisposable
    {
        /// <summary>
        /// Run checks this before each pump without blocking; only Dispose sets it.
        /// </summary>
        private ManualResetEvent stopEvent;
        private Thread dispatcherThread;
        private WorkQueue<SendOrPostCallbackWork> pumps;
        /// <summary>
        /// Dispose sets this first; from then on Invoke and BeginInvoke throw
        /// ObjectDisposedException.
        /// </summary>
        private bool _disposing;
        private bool _disposed;

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "dispatcherThread is Disposed when stopping.")]
        internal STADispatcher()
        {
            this.stopEvent = new ManualResetEvent(false);
            this.pumps = new WorkQueue<SendOrPostCallbackWork>();
            (this.dispatcherThread = new Thread(new ThreadStart(this.Run), 0x1000)).SetApartmentState(System.Threading.ApartmentState.STA);
            this.dispatcherThread.IsBackground = true;
            this.dispatcherThread.Start();
        }

        internal void Invoke(SendOrPostCallback method, object arg)
        {
            if (this._disposing)
            {
                throw new ObjectDisposedException(this.GetType().Name);
            }
            // On the dispatcher thread itself the callback runs inline, because queueing it and
            // waiting would block the only thread able to run it.
            if (this.CheckAccess())
            {
                method(arg);
            }
            else
            {
                this.InvokeImpl(method, arg);
            }
        }

        internal void BeginInvoke(SendOrPostCallback method, object arg)
        {
            if (this._disposing)
            {
                throw new ObjectDisposedException(this.GetType().Name);
            }
            // As in Invoke, a call from the dispatcher thread runs the callback synchronously
            // instead of queueing it, so it finishes before BeginInvoke returns.
            if (this.CheckAccess())
            {
                method(arg);
            }
            else
            {
                this.BeginInvokeImpl(method, arg);
            }
        }

        [SecuritySafeCritical]
        private void BeginInvokeImpl(SendOrPostCallback method, object args)
        {
            if (PhoenixLog.Service.IsDebugEnabled)
            {
                PhoenixLog.Service.DebugFormat("BeginInvoke: In Thread: {0}, Target: {1}.", Thread.CurrentThread.ManagedThreadId, this.ManagedThreadId);
            }
            // A push failure is logged and swallowed, so the caller is not told that the callback
            // will not run.
            try
            {
                this.pumps.Push(new SendOrPostCallbackWork(method, args, WorkType.Post));
            }
            catch (Exception exception)
            {
                PhoenixLog.Service.Error(string.Format("Unexpected error of {0} while beginning invoking in STA thread.", exception), exception);
            }
        }

        [SecuritySafeCritical]
        private void InvokeImpl(SendOrPostCallback method, object args)
        {
            if (PhoenixLog.Service.IsDebugEnabled)
            {
                PhoenixLog.Service.DebugFormat("Invoke: In Thread: {0}, Target: {1}.", Thread.CurrentThread.ManagedThreadId, this.ManagedThreadId);
            }
            using (SendOrPostCallbackWork work = new SendOrPostCallbackWork(method, args, WorkType.Send))
            {
                try
                {
                    this.pumps.Push(work);
                    // This blocks until Send on the dispatcher thread sets the handle in its
                    // finally, or until Stop disposes the unrun work, which also sets it. In the
                    // second case Exception stays null, and Invoke returns without the callback
                    // having run.
                    work.AsyncCompletedWaitHandle.WaitOne();
                    Exception workException = work.Exception;
                    if (workException != null)
                    {
                        string message = string.Format("Unexpected error of {0} while invoking in STA thread.", workException);
                        PhoenixLog.Service.Error(message, workException);
                        // The callback's own exception becomes the inner exception of an
                        // InvalidOperationException; the catch below logs it again and rethrows it
                        // unchanged.
                        throw new InvalidOperationException(message, workException);
                    }
                }
                catch (Exception exception)
                {
                    PhoenixLog.Service.Error(string.Format("Unexpected error of {0} while invoking in STA thread.", exception), exception);
                    throw;
                }
            }
        }

        private void Run()
        {
            try
            {
                // The context is only created and disposed around the loop; it is not installed as
                // this thread's current context here.
                using (new NonSynchronizationContext())
                {
                    while (!this.stopEvent.WaitOne(0))
                    {
                        // This blocks until an item is queued or KillReader is called; null means
                        // the reader was woken with nothing to take.
                        SendOrPostCallbackWork work = this.pumps.Pump();
                        if (work != null)
                        {
                            this.DispatchMessage(work);
                            // The count is read after each dispatch, so a backlog above 500 logs
                            // one warning per handled item until it drains.
                            if (this.pumps.Count > 500)
                            {
                                PhoenixLog.Service.WarnFormat("STADispatcher: Count: {0}.", this.pumps.Count);
                            }
                        }
                        // Window messages are processed only between items, after Pump returns, so
                        // they wait while the queue stays empty.
                        Application.DoEvents();
                    }
                    // Reached only after Dispose set the stop event, so draining follows the last
                    // dispatched item on this same thread.
                    this.Stop();
                }
            }
            catch (Exception exception)
            {
                // An exception that escapes the loop is logged here, and the dispatcher thread
                // then ends.
                PhoenixLog.Service.Error(string.Format("Unexpected error of {0} while running pumping messages in STA thread.", exception), exception);
            }
        }

        internal int ManagedThreadId
        {
            get
            {
                return this.dispatcherThread.ManagedThreadId;
            }
        }

        [SecurityCritical, SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId="PhoenixLog.Service.ErrorFormat(System.String,System.Object[])")]
        private void DispatchMessage(SendOrPostCallbackWork msg)
        {
            try
            {
                if (PhoenixLog.Service.IsDebugEnabled)
                {
                    PhoenixLog.Service.DebugFormat("Dispatching: Thread: {0}, Target: {1}.", Thread.CurrentThread.ManagedThreadId, this.ManagedThreadId);
                }
                // Post and Send work keep the callback's exceptions to themselves. Anything that
                // still escapes Handle is logged and swallowed below, so one item cannot stop the
                // loop.
                msg.Handle();
                if (PhoenixLog.Service.IsDebugEnabled)
                {
                    PhoenixLog.Service.DebugFormat("Dispatched: Thread: {0}, Target: {1}.", Thread.CurrentThread.ManagedThreadId, this.ManagedThreadId);
                }
            }
            catch (Exception exception)
            {
                PhoenixLog.Service.ErrorFormat("Unexpected error of {0}.", exception, new object[0]);
            }
        }

        private bool CheckAccess()
        {
            // True only on the dispatcher thread; Invoke and BeginInvoke use this to choose
            // between running inline and queueing.
            return (this.dispatcherThread.ManagedThreadId == Thread.CurrentThread.ManagedThreadId);
        }

        private void Stop()
        {
            try
            {
                // Items left in the queue are disposed, not run. Once KillReader has been called,
                // Pump returns without blocking, so each call here takes the next item at once.
                while (this.pumps.Count > 0)
                {
                    SendOrPostCallbackWork work = this.pumps.Pump();
                    if (PhoenixLog.Service.IsDebugEnabled)
                    {
                        PhoenixLog.Service.DebugFormat("Disposing: Thread: {0}, Target: {1}.", Thread.CurrentThread.ManagedThreadId, this.ManagedThreadId);
                    }
                    // Disposing sets the item's wait handle, which releases any Invoke caller
                    // still waiting on it.
                    work.Dispose();
                    if (PhoenixLog.Service.IsDebugEnabled)
                    {
                        PhoenixLog.Service.DebugFormat("Disposed: Thread: {0}, Target: {1}.", Thread.CurrentThread.ManagedThreadId, this.ManagedThreadId);
                    }
                }

                // The stop event and the queue are disposed only here, after the loop no longer
                // reads them.
                this.stopEvent.Dispose();
                this.pumps.Dispose();
            }
            catch (Exception exception)
            {
                PhoenixLog.Service.Error(string.Format("Unexpected error of {0} while stopping STA dispatcher.", exception), exception);
            }
        }

        /// <summary>
        /// Running totals kept by the queue; pushed minus pumped is the number of items not yet
        /// taken off it.
        /// </summary>
        internal long PushedWorks
        {
            get
            {
                return this.pumps.PushedWorks;
            }
        }

        internal long PumpedWorks
        {
            get
            {
                return this.pumps.PumpedWorks;
            }
        }

        internal int QueueCount
        {
            get
            {
                return this.pumps.Count;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Order matters here. New calls are refused first, then the stop event is set before
            // the reader is woken, so the loop sees the stop as soon as Pump returns. This method
            // does not wait for the thread to finish.
            this._disposing = true;
            this.stopEvent.Set();
            this.pumps.KillReader();
            this._disposed = true;
        }
    }
}
