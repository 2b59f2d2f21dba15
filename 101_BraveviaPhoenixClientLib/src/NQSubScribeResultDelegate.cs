/*
 * Subscription handle returned by ObservableDelegate. Construction registers the subscriber
 * wrapper. Dispose first unregisters it, so later notifications find no target, and then asks the
 * server to release the remote subscription, a step skipped while offline.
 */
using System;
using System.Collections.Generic;

namespace Bravevia.Phoenix.ClientLib
{
    class NQSubScribeResultDelegate : IDisposable
    {
        readonly NQObserverClient observClient;
        readonly NQDisposeBox disposeBox;

        public NQSubScribeResultDelegate(ClientLibImpl clientLib,object client, string remoteid)
        {
            this.disposeBox = new NQDisposeBox(clientLib);
            this.RemoteId = remoteid;

            this.observClient = new NQObserverClient(client);
            NQObserverClients.Instance.Add(this.observClient);
        }

        public string RemoteId
        {
            get;
            private set;
        }
        
        public void Dispose()
        {
            NQObserverClients.Instance.Remove(this.observClient);

            disposeBox.InstanceId = this.RemoteId;
            disposeBox.Dispose();
        }
    }
}
