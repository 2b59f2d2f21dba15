/*
 * Turns IObserver callbacks into messages published through the server, each tagged with the
 * client id and the ClientLib topic bytes. OnNext sends the value's text and assembly-qualified
 * type name, and leaves both unset for a null value. OnError and OnCompleted send a notify message
 * flagged IsError or IsComplete. The exception itself is not sent.
 */
using System;
using System.Text;
using Bravevia.Phoenix.Messaging;

namespace Bravevia.Phoenix.Framework.MessageCenter
{
    /// <summary>
    /// The server's observer of a remote subscription: each notification is published to ClientLib's
    /// topic under the id the client sent.
    /// </summary>
    internal class ObserveNotifyBox<T> : IObserver<T>
    {
        /// <summary>
        /// Encoded once and shared by every message from every instance.
        /// </summary>
        private static readonly byte[] ClientLibTopic = Encoding.UTF8.GetBytes("ClientLib");
        private readonly IMonitoredMQServer monitoredMQServer;
        private readonly string clientId;
        public ObserveNotifyBox(IMonitoredMQServer mqServer, string id)
        {
            monitoredMQServer = mqServer;
            clientId = id;
        }


        #region IObserver<T> 成员

        public void OnNext(T notify)
        {
            var msg = new ObserverSimpleDataMessage { InstanceId = clientId, Token = ClientLibTopic };
            if (notify != null)
            {
                msg.Value.Value = notify.ToString();
                msg.Value.ValueType = notify.GetType().AssemblyQualifiedName;
            }
            monitoredMQServer.Publish(msg);
        }

        public void OnError(Exception error)
        {
            monitoredMQServer.Publish(new ObserveNotifyMessage { InstanceId = clientId, IsError = true, Token = ClientLibTopic });
        }

        public void OnCompleted()
        {
            monitoredMQServer.Publish(new ObserveNotifyMessage { InstanceId = clientId, IsComplete = true, Token = ClientLibTopic });
        }

        #endregion
    }
}
