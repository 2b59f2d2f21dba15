using System;
using Bravevia.Phoenix.Messaging.DirectChannel;
using Bravevia.Phoenix.Messaging.NetMQ;

namespace Bravevia.Phoenix.Messaging
{
    public class MQFactory
    {
        #region Fields

        private readonly IMessagingFactory messagingFactory;

        #endregion

        #region Constructors

        public MQFactory(EndPoint endPoint)
            : this(endPoint, false)
        {
        }
        /// <summary>
        /// The endpoint is modified here: a missing Identity is filled in before the transport is
        /// chosen, so callers see the generated value afterwards.
        /// </summary>
        public MQFactory(EndPoint endPoint, bool hasMonitor)
        {
            if (endPoint == null)
            {
                throw new ArgumentNullException(nameof(endPoint));
            }
            // Addresses in MQConfig are built from Identity, so an empty one is replaced with a
            // fresh GUID. Two factories that should talk to each other must therefore be given the
            // same Identity explicitly. A Loopback endpoint without one names the program's server.
            if (string.IsNullOrEmpty(endPoint.Identity) && endPoint.Type != ConnectionType.Loopback)
            {
                endPoint.Identity = Guid.NewGuid().ToString();
            }

            switch (endPoint.Type)
            {
                case ConnectionType.Inproc:
                    messagingFactory = new DirectChannelFactory(endPoint);
                    return;
                case ConnectionType.Ipc:
                case ConnectionType.TcpIp:
                case ConnectionType.Loopback:
                    // hasMonitor is passed only to NetMQ; the inproc direct channel ignores it.
                    messagingFactory = new NetMQFactory(endPoint, hasMonitor);
                    return;
            }

            throw new NotSupportedException($"类型{endPoint.Type}没有对应实现");
        }
        #endregion

        #region Public Methods and Operators

        public IMQServer CreateServer()
        {
            return messagingFactory.CreateServer();
        }

        public IMQClient CreateClient()
        {
            return messagingFactory.CreateClient();
        }

        /// <summary>
        /// The cast throws InvalidCastException if the transport's server is not a T.
        /// </summary>
        public T CreateServer<T>()
            where T : IMQServer
        {
            var value = messagingFactory.CreateServer();
            return (T)value;
        }

        /// <summary>
        /// The cast throws InvalidCastException if the transport's client is not a T.
        /// </summary>
        public T CreateClient<T>()
            where T : IMQClient
        {
            var value = messagingFactory.CreateClient();
            return (T)value;
        }
        #endregion
    }
}
