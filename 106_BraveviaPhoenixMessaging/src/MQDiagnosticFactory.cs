/*
 * Chooses the transport for diagnostics from the endpoint type and forwards client and server
 * creation to it. Inproc goes to the direct-channel factory, while Ipc, TcpIp and Loopback go to
 * the NetMQ one. The diagnostic client can be created publicly, but the server only from inside
 * this assembly.
 */
using System;
using Bravevia.Phoenix.Messaging.Diagnostics;
using Bravevia.Phoenix.Messaging.DirectChannel;
using Bravevia.Phoenix.Messaging.NetMQ;

namespace Bravevia.Phoenix.Messaging
{
    public class MQDiagnosticFactory
    {
        #region Fields

        private readonly IMessagingFactory messagingFactory;

        #endregion

        #region Constructors

        /// <summary>
        /// A null endpoint fails at endPoint.Type. An empty Identity is passed on unchanged, and
        /// the NetMQ factory is built without the monitor flag that MQFactory can pass.
        /// </summary>
        public MQDiagnosticFactory(EndPoint endPoint)
        {
            switch (endPoint.Type)
            {
                case ConnectionType.Inproc:
                    messagingFactory = new DirectChannelFactory(endPoint);
                    return;
                case ConnectionType.Ipc:
                case ConnectionType.TcpIp:
                case ConnectionType.Loopback:
                    messagingFactory = new NetMQFactory(endPoint);
                    return;
            }

            // Reached only for a connection type that none of the cases names.
            throw new NotSupportedException($"类型{endPoint.Type}没有对应实现");
        }

        #endregion

        #region Public Methods and Operators

        public IDiagnosticClient CreateMQDiagnosticClient()
        {
            return messagingFactory.CreateMQDiagnosticClient();
        }

        #endregion

        #region Methods

        internal IDiagnosticServer CreateMQDiagnosticServer()
        {
            return messagingFactory.CreateMQDiagnosticServer();
        }

        #endregion
    }
}
