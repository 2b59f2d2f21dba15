/*
 * Runs each Post and Send callback at once on the calling thread through an inline work item; a
 * Send failure is stored on that work and not rethrown, and a Post failure is logged.
 */
namespace Bravevia.Phoenix.Framework
{
    using System;
    using System.Threading;

    public class NonSynchronizationContext : SynchronizationContext, IDisposable
    {
        public override void Post(SendOrPostCallback d, object state)
        {
            new SendOrPostCallbackWork(d, state, WorkType.Post).Handle();
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            new SendOrPostCallbackWork(d, state, WorkType.Send).Handle();
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
