using System;
using System.Security;
using System.Reflection;
using System.Reflection.Emit;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Bravevia.Phoenix.Messaging;


namespace Bravevia.Phoenix.Framework.MessageCenter
{
    class NQMessageInterceptor : IMsgInterceptror
    {
        /// <summary>
        /// Maps each discovered method name to the MethodInfo that a request message is dispatched
        /// to.
        /// </summary>
        private readonly Dictionary<string, MethodInfo> _boxes;

        private readonly IMonitoredMQServer MonitoredMQServer;

        /// <summary>
        /// Interface whose methods are exposed to callers arriving over the message queue.
        /// </summary>
        private readonly Type interfaceType;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NQMessageInterceptor(Type type, IMonitoredMQServer mqServer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Invoke(MethodReqMessage message, MethodRepMessage rep)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DiscoverMethods(Dictionary<string, MethodInfo> _boxes)
        {
        }
    }
}
