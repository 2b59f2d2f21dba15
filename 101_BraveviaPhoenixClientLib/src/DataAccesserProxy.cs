/*
 * Presents the remote data accessor as a local IPhoenix. Non-generic members forward by method
 * name to the inherited _Invoke. Generic members pass a cached generic method definition, plus the
 * caller's type argument, to _InvokeGeneric. DataAccessorFactory keeps one shared proxy, built on
 * the first request.
 */
using System;
using System.Reflection;
using Bravevia.Phoenix.Extensions;
using Bravevia.Phoenix.Extensions.PhoenixItem;
using Bravevia.Phoenix.Extensions.Service;
using Bravevia.Phoenix.Framework.Library;
using Bravevia.Phoenix.Messaging;

namespace Bravevia.Phoenix.ClientLib
{
    [ExposedSingleton(typeof(IPhoenix))]
    class DataAccessorProxy : NQDelegate<IPhoenix>, IPhoenix
    {
        private readonly ClientLibImpl _client;

        readonly MethodInfo miGet;
        readonly MethodInfo miSet;
        readonly MethodInfo miTryGet;
        readonly MethodInfo miTrySet;

        /// <summary>
        /// Caches the IPhoenix method definitions by name, so each generic call can name its target
        /// method and type argument. If several declared methods share a name, the last one
        /// enumerated is kept.
        /// </summary>
        public DataAccessorProxy(ClientLibImpl client) : base(client, string.Empty)
        {
            this._client = client;
            foreach (var mi in typeof(IPhoenix).GetTypeInfo().DeclaredMethods)
            {
                if (mi.Name == "Get")
                    miGet = mi;
                if (mi.Name == "Set")
                    miSet = mi;
                if (mi.Name == "TryGet")
                    miTryGet = mi;
                if (mi.Name == "TrySet")
                    miTrySet = mi;
            }
        }
        
        public IObservable<object> Monitor(string path, int interval)
        {
            return _Invoke<IObservable<object>>("Monitor", path, interval);
        }

        public T Get<T>(string path)
        {
            return _InvokeGeneric<T>(miGet, new Type[] { typeof(T) }, path);
        }

        public void Set<T>(string path, T value)
        {
             _InvokeGeneric(miSet, new Type[] { typeof(T) }, path, value);
        }

        /// <summary>
        /// Returns false with default(T), making no remote call, unless the client reports Online.
        /// Once online, it issues the same remote call as Get and reports true.
        /// </summary>
        public bool TryGet<T>(string path, out T value)
        {
            value = default(T);
            if (this._client.State != CommState.Online)
                return false;
            value = _InvokeGeneric<T>(miGet, new Type[] { typeof(T) }, path);
            return true;
        }

        public bool TrySet<T>(string path, T value)
        {
            // The remote side's bool result is returned as is.
            return _InvokeGeneric<bool>(miTrySet, new Type[] { typeof(T) }, path, value);
        }

        public IPhoenixMetaData GetMetaData(string path)
        {
            return _Invoke<IPhoenixMetaData>("GetMetaData", path);
        }
    }

    static class DataAccessorFactory
    {
        static private object lockobj = new object();
        static private IPhoenix dataAcessor = null;
        /// <summary>
        /// The clientLib argument matters only for the first call, which builds the proxy; later
        /// calls return the cached one.
        /// </summary>
        static public IPhoenix Create(ClientLibImpl clientLib)
        {
            
            if (dataAcessor != null)
                return dataAcessor;
            lock (lockobj)
            {
                if (dataAcessor == null)
                {
                    dataAcessor = new DataAccessorProxy(clientLib);
                }
            }
            return dataAcessor;
        }
    }

}
