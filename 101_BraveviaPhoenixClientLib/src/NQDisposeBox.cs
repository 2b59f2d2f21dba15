/*
 * Releases a remote instance by sending a Dispose request, under IDisposable's assembly-qualified
 * name, for InstanceId, which must be set before Dispose is called. Nothing is sent while the
 * client is not Online, and the reply is not examined.
 */
using System;

namespace Bravevia.Phoenix.ClientLib
{
    class NQDisposeBox
    {
        readonly ClientLibImpl clientLib;

        public NQDisposeBox(ClientLibImpl client)
        {
            this.clientLib = client;
        }

        public string InstanceId
        {
            get;
            set;
        }

        public virtual void Dispose()
        {
            if (this.clientLib.State != CommState.Online)
                return;

            var reqMsg = new global::Bravevia.Phoenix.Messaging.MethodReqMessage();
            reqMsg.InstanceID = InstanceId;
            reqMsg.InterfaceName = typeof(IDisposable).AssemblyQualifiedName;
            reqMsg.MethodName = "Dispose";

            var repMsg = this.clientLib.Request<global::Bravevia.Phoenix.Messaging.MethodReqMessage, global::Bravevia.Phoenix.Messaging.MethodRepMessage>(reqMsg);
        }
    }
}
