/*
 * Holds one client's named publish processors and turns their due output into Published events.
 * The constructor registers a LogPublishProcessor under its TAG, and callers look processors up by
 * name. A periodic Update call polls each processor with the current tick count. When a processor
 * reports that it is ready, its message is fetched and raised to subscribers inside PubEventArgs.
 */
using System;
using System.Collections.Concurrent;
using Bravevia.Phoenix.Messaging;

namespace Bravevia.Phoenix.Framework.MessageCenter
{
    public class ClientNode
    {
        private byte[] topic;
        /// <summary>
        /// Keyed by processor tag. Enumerating this concurrent dictionary in Update stays valid
        /// even if entries are added or replaced meanwhile.
        /// </summary>
        private ConcurrentDictionary<string, IPublishProcessor> publishProcessors;
        public ClientNode(string topic)
        {
            this.publishProcessors = new ConcurrentDictionary<string, IPublishProcessor>();            
            // Each client's log publication; it publishes once the client subscribes (SubUnSubLogReqMessage).
            this.publishProcessors[LogPublishProcessor.TAG] = new LogPublishProcessor();
        }
        
        public event EventHandler<PubEventArgs> Published;

        /// <summary>
        /// Returns null rather than throwing when no processor is registered under name, so callers
        /// must check the result.
        /// </summary>
        public IPublishProcessor GetPublishNode(string name)
        {
            IPublishProcessor processor;
            this.publishProcessors.TryGetValue(name, out processor);
            return processor;
        }

        public bool TryGetPublisshNode(string name,out IPublishProcessor processor)
        {
            return this.publishProcessors.TryGetValue(name, out processor);
        }

        public void Update()
        {
            foreach(var processor in this.publishProcessors.Values)
            {
                // GetMessage is called only after Update returned true for that processor. A
                // processor can rely on this order to hand over and reset its pending message.
                if(processor.Update(Environment.TickCount))
                {
                    this.RaisePublised(processor.GetMessage());
                }
            }
        }

        private void RaisePublised(PubMessage message)
        {
            if(Published != null)
            {
                Published(this, new PubEventArgs(message));
            }
        }

    }

    /// <summary>
    /// Carries one published message to Published subscribers.
    /// </summary>
    public class PubEventArgs : EventArgs
    {
        private readonly PubMessage message;
        public PubEventArgs(PubMessage message)
        {
            this.message = message;
        }

        public PubMessage Message
        {
            get
            {
                return message;
            }
        }
    }
}
