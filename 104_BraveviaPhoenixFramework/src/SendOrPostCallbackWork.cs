/*
 * Holds one callback with its argument and whether it was posted or sent, and runs it when Handle
 * is called. A sent work records a thrown exception and then sets its wait handle, so the thread
 * waiting in STADispatcher.InvokeImpl can wake and read Exception. A posted work logs the failure
 * instead. Disposing also sets the handle before closing it, which releases a waiter on work that
 * never ran.
 */
namespace Bravevia.Phoenix.Framework
{
    using System;
    using System.Threading;
    using Bravevia.Phoenix.LogService;

    internal class SendOrPostCallbackWork : IDisposable
    {
        private ManualResetEvent asyncWaitHandle = new ManualResetEvent(false);
        private bool _disposed;

        internal SendOrPostCallbackWork(SendOrPostCallback callBack, object args, WorkType type)
        {
            this.SendOrPostCallback = callBack;
            this.Args = args;
            this.WorkType = type;
        }

        internal SendOrPostCallback SendOrPostCallback { get; private set; }
        internal object Args { get; private set; }
        internal WorkType WorkType { get; private set; }
        internal Exception Exception { get; private set; }

        internal void Handle()
        {
            // A disposed work is skipped without running its callback.
            if (!this._disposed)
            {
                switch (this.WorkType)
                {
                    case WorkType.Send:
                        this.Send();
                        break;

                    case WorkType.Post:
                        this.Post();
                        break;

                    default:
                        string message = string.Format("Not Supported work type: {0}.", this.WorkType);
                        PhoenixLog.Service.Error(message);
                        // Any WorkType other than Send or Post ends in this throw, and callers see
                        // an InvalidCastException.
                        throw new InvalidCastException(message);
                }
            }
        }

        private void Send()
        {
            try
            {
                this.SendOrPostCallback(this.Args);
            }
            catch (Exception exception)
            {
                // The exception is kept, not thrown, so it reaches the waiting thread through this
                // property.
                this.Exception = exception;
            }
            finally
            {
                // This is in finally, so the waiter wakes whether the callback returned or threw.
                this.asyncWaitHandle.Set();
            }
        }

        private void Post()
        {
            try
            {
                this.SendOrPostCallback(this.Args);
            }
            catch (Exception exception)
            {
                PhoenixLog.Service.Error(string.Format("Unexpected error of {0} while posting work.", exception), exception);
            }
        }

        internal WaitHandle AsyncCompletedWaitHandle
        {
            get
            {
                return this.asyncWaitHandle;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && !this._disposed)
            {
                this._disposed = true;
                // The handle is set before it is disposed, so a thread already blocked in WaitOne
                // is released rather than left waiting.
                this.asyncWaitHandle.Set();
                this.asyncWaitHandle.Dispose();
            }
        }
    }
}
