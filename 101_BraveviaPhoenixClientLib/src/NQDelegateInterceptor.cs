/*
 * Turns a call on a local interface into a MethodReqMessage sent through ClientLibImpl.Request,
 * and turns the reply back into a typed value. The constructor indexes T's methods by name for
 * TryGetMethod. Invoke serializes the arguments to strings, checks the reply status and converts
 * the returned value. Interface results are wrapped as proxies through NQInterceptorBuilder, keyed
 * by the remote id the reply carries. Destructor asks the remote side to release an instance.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Bravevia.Phoenix.Messaging;
using Bravevia.Phoenix.Framework.Library;
using Bravevia.Phoenix.Extensions;

namespace Bravevia.Phoenix.ClientLib
{
    class NQDelegateInterceptor<T>
    {
        /// <summary>
        /// Open KeyValuePair&lt;,&gt; definition, closed at reply time over the key and value types
        /// the reply names.
        /// </summary>
        static Type KeyValuePairType  = typeof(KeyValuePair<object,object>).GetGenericTypeDefinition();
        readonly Dictionary<string, MethodInfo> _boxes = new Dictionary<string, MethodInfo>();

        readonly ClientLibImpl clientLib;
        
        /// <summary>
        /// 构建拦截器，该拦截器用于
        /// 1. 通过动态方法调用远端的源服务
        /// 2. 本地访问分布式值时，调用该拦截器，
        /// </summary>
        /// <param name="client"></param>
        public NQDelegateInterceptor(ClientLibImpl client)
        {
            this.clientLib = client;
            DiscoverMethods(_boxes);
        }

        /// <summary>
        /// Assignment by name means overloads collapse to whichever MethodInfo comes last.
        /// </summary>
        private void DiscoverMethods(Dictionary<string, MethodInfo> _boxes)
        {
            foreach (MethodInfo mi in InterceptorHelper.GetMethodInfos(typeof(T)))
            {
                _boxes[mi.Name] = mi;
            }
        }

        public bool TryGetMethod(string funcName,out MethodInfo mi)
        {
            return _boxes.TryGetValue(funcName,out mi);
        }

        /// <summary>
        /// Sends the method name "~" for the remote instance. A nonzero reply status throws, while
        /// a null reply is passed over without error.
        /// </summary>
        public void Destructor(string remoteid,string interfaceName)
        {
            var reqMsg = new MethodReqMessage();
            reqMsg.InstanceID = remoteid;
            reqMsg.InterfaceName = interfaceName;
            reqMsg.MethodName = "~";

            var repMsg = clientLib.Request<MethodReqMessage, MethodRepMessage>(reqMsg);
            if (repMsg != null)
            {
                if (repMsg.Status != 0)
                {
                    throw new InvalidOperationException("Failed to disposed interface " + interfaceName);
                }
            }
        }

        /// <summary>
        /// 在调其interface者看来 接口实现体在本地
        /// 实际上，接口体在远端的实现体
        /// </summary>
        /// <param name="remoteid"></param>
        /// <param name="interfaceName"></param>
        /// <param name="methodName"></param>
        /// <param name="genericTypes"></param>
        /// <param name="returnType"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public object Invoke(string remoteid, string interfaceName, string methodName , Type[] genericTypes,Type returnType, params object[] args)
        {
            // Fallback returned while offline: an empty string for string, a default instance for
            // value types, and null otherwise. void is excluded because typeof(void) counts as a
            // value type but cannot be instantiated. Example: returnType int gives 0, string gives
            // "", and an interface gives null.
            object nullValue = null;
            if (returnType != null)
            {
                if (returnType == typeof(string))
                    nullValue = string.Empty;
                else if (returnType != typeof(void) && returnType.IsValueType)
                    nullValue = Activator.CreateInstance(returnType);
                else
                    nullValue = null;
            }
            if (this.clientLib.State != CommState.Online)
                return nullValue;

            MethodReqMessage reqMsg = new MethodReqMessage();
            reqMsg.InstanceID = remoteid;
            reqMsg.InterfaceName = interfaceName;
            reqMsg.MethodName = methodName;
            if (genericTypes != null)
            {
                foreach (var t in genericTypes)
                {
                    // Generic arguments are sent as assembly-qualified names, while ordinary
                    // arguments below carry only their Type.ToString names.
                    reqMsg.GenericType.Add(t.AssemblyQualifiedName);
                }
            }
            foreach (object arg in args)
            {
                var item = new SingleValue();
                // A null argument still takes its slot as an empty SingleValue, so positions stay
                // aligned with the method's parameters.
                if (arg != null)
                {
                    item.Value = arg.ToString();
                    item.ValueType = arg.GetType().ToString();
                }
                reqMsg.Params.Add(item);
            }

            var repMsg = clientLib.Request<MethodReqMessage, MethodRepMessage>(reqMsg);
            if (repMsg != null && repMsg.Status == 0)
            {
                if (returnType != null)
                {
                    if (repMsg.RepType == RepType.KeyValuePair)
                    {
                        // The pair type is built from the type names in the reply before
                        // conversion. When the value type is an interface, the converted value is
                        // read as a remote id and replaced by a proxy.
                        var pairType = KeyValuePairType.MakeGenericType(Type.GetType(repMsg.Key.ValueType), Type.GetType(repMsg.Value.ValueType));
                        Type k;
                        object kKey;
                        Type v;
                        object kValue;

                        if (MessageHelper.TryChangeType(repMsg.Key, out k, out kKey) && MessageHelper.TryChangeType(repMsg.Value, out v, out kValue))
                        {
                            if (v.IsInterface)
                                kValue = NQInterceptorBuilder.Build(this.clientLib, v, kValue.ToString());
                            return Activator.CreateInstance(pairType, kKey, kValue);
                        }
                    }
                    else
                    {
                        Type rType;
                        object value;
                        if (MessageHelper.TryChangeType(repMsg.Value, out rType, out value))
                        {
                            // The reply's type must equal returnType exactly; a derived or
                            // otherwise compatible type still throws. Example: returnType
                            // IPhoenixItem, with a reply typed IPhoenixItem and value "42",
                            // returns a PhoenixItemDelegate for instance 42.
                            if (rType == returnType)
                            {
                                if (rType.IsInterface)
                                    return NQInterceptorBuilder.Build(this.clientLib, rType, value.ToString());
                                return value;
                            }
                            else
                            {
                                throw new InvalidOperationException($"NQDelegateInterceptor : Real type {rType} is unmattched with {returnType} for {interfaceName}.{methodName}");

                            }
                        }
                    }
                }
            }
            else
            {
                // A null reply or a nonzero status throws, including the reply's error text when
                // there is one.
                throw new InvalidOperationException($"NQDelegateInterceptor : Failed to call {interfaceName}.{methodName} get errcode " + repMsg?.Error);
            }

            // Reached when returnType is null or when the reply value could not be converted.
            return null;
        }

    }
}
