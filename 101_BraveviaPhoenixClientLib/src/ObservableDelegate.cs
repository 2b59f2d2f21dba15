/*
 * Local IObservable<T> for a remote observable. Subscribe sends a Subscribe request and, on
 * success, returns a handle that keeps the observer registered until it is disposed.
 */
using System;

namespace Bravevia.Phoenix.ClientLib
{
    class ObservableDelegate<T> : IObservable<T>
    {
        readonly string instanceid;
        readonly Type interfaceType;

        readonly ClientLibImpl clientLib;

        public ObservableDelegate(ClientLibImpl client, Type type, string id)
        {
            this.clientLib = client;
            this.interfaceType = type;
            this.instanceid = id;
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            // Returns null instead of a handle when offline, when the reply is null or when its
            // status is nonzero.
            if (this.clientLib.State != CommState.Online)
                return null;

            var reqMsg = new global::Bravevia.Phoenix.Messaging.MethodReqMessage();
            reqMsg.InstanceID = this.instanceid;
            reqMsg.InterfaceName = this.interfaceType.AssemblyQualifiedName;
            reqMsg.MethodName = "Subscribe";

            var item = new Messaging.SingleValue();
            item.ValueType = typeof(T).AssemblyQualifiedName;
            // The observer's hash code goes out as the id, and incoming notifications are matched
            // against this same value by NQObserverClients.FindById.
            item.Value = observer.GetHashCode().ToString();
            reqMsg.Params.Add(item);

            var repMsg = this.clientLib.Request<global::Bravevia.Phoenix.Messaging.MethodReqMessage, global::Bravevia.Phoenix.Messaging.MethodRepMessage>(reqMsg);
            if (repMsg != null)
            {
                if ( repMsg.Status == 0 )
                {
                    // The reply's value is the remote subscription id, which is later sent with
                    // the Dispose request.
                    return new NQSubScribeResultDelegate(this.clientLib,observer, repMsg.Value.Value);
                }

            }

            return null;
        }
    }
}
