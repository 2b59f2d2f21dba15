/*
 * A SynchronizationContext that sends every Post and Send to the single STA thread of the
 * dispatcher each instance creates. Post queues without waiting, and Send waits for the callback
 * and throws if it failed. Both run inline when already on that thread. Dispose stops the
 * dispatcher, and the counters expose its queue.
 */
namespace Bravevia.Phoenix.Framework
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Security;
    using System.Threading;

    public partial class STASynchronizationContext : SynchronizationContext, IDisposable
    {
        /// <summary>
        /// Created with the context, so every instance starts its own STA thread.
        /// </summary>
        private STADispatcher dispatcher = new STADispatcher();
        private bool _disposed;

        public override void Post(SendOrPostCallback d, object state)
        {
            if (d == null)
            {
                throw new ArgumentNullException("d");
            }
            // There is no disposed check here, because after Dispose the dispatcher itself throws
            // ObjectDisposedException.
            this.dispatcher.BeginInvoke(d, state);
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (d == null)
            {
                throw new ArgumentNullException("d");
            }
            if (this._disposed)
            {
                throw new ObjectDisposedException(this.GetType().Name);
            }
            this.dispatcher.Invoke(d, state);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0")]
        public override SynchronizationContext CreateCopy()
        {
            // Returning this makes every copy share one dispatcher thread and one Dispose.
            return this;
        }

        public long PushedWorks
        {
            get
            {
                return this.dispatcher.PushedWorks;
            }
        }

        public long PumpedWorks
        {
            get
            {
                return this.dispatcher.PumpedWorks;
            }
        }

        public int QueueCount
        {
            get
            {
                return this.dispatcher.QueueCount;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification="_disposed is a variable defined here.")]
        protected virtual void Dispose(bool disposing)
        {
            // Only the public Dispose path stops the dispatcher; Dispose(false) does nothing.
            if (disposing)
            {
                this._disposed = true;
                this.dispatcher.Dispose();
            }
        }
    }
}
