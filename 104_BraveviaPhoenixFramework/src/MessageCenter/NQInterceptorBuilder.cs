/*
 * Keeps one interceptor per interface type for the whole process. Build returns the cached
 * interceptor or creates one. Once a type is cached, the server passed in later calls is not used.
 */
using System;
using System.Collections.Concurrent;
using Bravevia.Phoenix.Messaging;

namespace Bravevia.Phoenix.Framework.MessageCenter
{
    internal static class NQInterceptorBuilder
    {
        private static readonly ConcurrentDictionary<Type, IMsgInterceptror> delegates = new ConcurrentDictionary<Type, IMsgInterceptror>();
      
        public static IMsgInterceptror Build(Type t, IMonitoredMQServer mqServer)
        {
            IMsgInterceptror de;
            if (delegates.TryGetValue(t, out de))
                return de;            
            de = new NQMessageInterceptor(t, mqServer);
            delegates.GetOrAdd(t, de);
            return de;
        }      
    }
}
