using System;
using Bravevia.Phoenix.Messaging;

namespace Bravevia.Phoenix.Framework.MessageCenter
{
    internal class ObserveNotifyBox<T> : IObserver<T>
    {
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
            var msg = notify as Message;
            monitoredMQServer.NotifyClient(clientId, msg);
        }

        public void OnError(Exception error)
        {
            
        }

        public void OnCompleted()
        {
            
        }

        #endregion
    }
}
