using System;
using System.Reflection;

namespace Bravevia.Phoenix.ClientLib
{
    /// <summary>
    /// Base of the client-side proxies of interface T: each call goes to the service as a
    /// MethodReqMessage for the remote instance InstanceId (empty: the service's own singleton).
    /// </summary>
    class NQDelegate<T>
    {
        static readonly string InterfaceName = typeof(T).AssemblyQualifiedName;

        readonly NQDelegateInterceptor<T> interceptor;

        public NQDelegate(ClientLibImpl client, string instanceId)
        {
            this.interceptor = new NQDelegateInterceptor<T>(client);
            this.InstanceId = instanceId;
        }

        public string InstanceId { get; }

        protected void _Invoke(string methodName, params object[] args)
        {
            interceptor.Invoke(InstanceId, InterfaceName, methodName, null, typeof(void), args);
        }

        /// <summary>
        /// The reply must carry exactly TResult; an interface result comes back as a proxy.
        /// </summary>
        protected TResult _Invoke<TResult>(string methodName, params object[] args)
        {
            return (TResult)interceptor.Invoke(InstanceId, InterfaceName, methodName, null, typeof(TResult), args);
        }

        protected void _InvokeGeneric(MethodInfo method, Type[] genericTypes, params object[] args)
        {
            interceptor.Invoke(InstanceId, InterfaceName, method.Name, genericTypes, typeof(void), args);
        }

        protected TResult _InvokeGeneric<TResult>(MethodInfo method, Type[] genericTypes, params object[] args)
        {
            return (TResult)interceptor.Invoke(InstanceId, InterfaceName, method.Name, genericTypes, typeof(TResult), args);
        }
    }
}
