/*
 * Serves remote method-call messages for one service interface. The constructor indexes the
 * interface's methods by name. Invoke picks the target object, converts the parameters, calls the
 * method by reflection and writes either the result or an error into the reply. The target is the
 * Singleton when the request has no instance id, and otherwise an instance held by
 * InterfaceDelegateBuilder. Returned interfaces stay here and travel as an id that a later "~"
 * request releases. A Subscribe call on IObservable<T> has its first argument replaced by an
 * ObserveNotifyBox bound to the monitored MQ server.
 */
using System;
using System.Security;
using System.Reflection;
using System.Reflection.Emit;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using Bravevia.Phoenix.Messaging;


namespace Bravevia.Phoenix.Framework.MessageCenter
{
    class NQMessageInterceptor : IMsgInterceptror
    {
        private readonly Dictionary<string, MethodInfo> _boxes;

        private readonly IMonitoredMQServer MonitoredMQServer;

        private readonly Type interfaceType;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NQMessageInterceptor(Type type, IMonitoredMQServer mqServer)
        {
            interfaceType = type;
            MonitoredMQServer = mqServer;
            _boxes = new Dictionary<string, MethodInfo>();
            // Must come after interfaceType is assigned, because DiscoverMethods reads that field.
            DiscoverMethods(_boxes);
        }

        /// <summary>
        /// The service object a request without an instance id goes to ([ExposedSingleton] of the interface).
        /// </summary>
        internal object Singleton { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Invoke(MethodReqMessage message, MethodRepMessage rep)
        {
            // "~" releases a remote instance handed out earlier.
            if (message.MethodName == "~")
            {
                InterfaceDelegateBuilder.RemoveObject(message.InstanceID);
                return true;
            }
            // A null or empty id selects Singleton. If Singleton has not been set, target is null
            // and the request fails as not found below.
            var target = string.IsNullOrEmpty(message.InstanceID) ? Singleton : InterfaceDelegateBuilder.GetObject(interfaceType, message.InstanceID);
            MethodInfo method;
            if (target == null || !_boxes.TryGetValue(message.MethodName, out method))
            {
                // Status -1 plus a false return mark the failure. For example, MethodName "Foo" on
                // interface ICalc with id "7" gives the error "ICalc.Foo not found (7)".
                rep.Status = -1;
                rep.Error = string.Format("{0}.{1} not found ({2})", interfaceType.Name, message.MethodName, message.InstanceID);
                return false;
            }
            if (message.GenericType.Count > 0)
            {
                // Type.GetType with throwOnError true throws when a named type cannot be resolved.
                // This call sits outside the try below, so that exception passes to the caller
                // instead of becoming an error reply.
                method = InterfaceDelegateBuilder.GetGenericMethod(method, message.GenericType.Select(t => Type.GetType(t, true)).ToList());
            }
            // A parameter that TryChangeType cannot convert becomes null and the call still goes
            // ahead with null in that position. The type that TryChangeType outputs is discarded.
            var args = message.Params.Select(p => { Type t; object v; return MessageHelper.TryChangeType(p, out t, out v) ? v : null; }).ToArray();
            // A remote observer: its notifications are published to the client under the id it sent.
            var observed = interfaceType.IsGenericType && interfaceType.GetGenericTypeDefinition() == typeof(IObservable<>) && method.Name == "Subscribe";
            if (observed)
            {
                // The client's first argument is read as a string id and replaced by an
                // ObserveNotifyBox<T> for the interface's T, built from the MQ server and that id.
                // A first argument that is not a string throws InvalidCastException, outside the
                // try.
                args[0] = Activator.CreateInstance(typeof(ObserveNotifyBox<>).MakeGenericType(interfaceType.GetGenericArguments()), MonitoredMQServer, (string)args[0]);
            }
            try
            {
                // MethodInfo.Invoke wraps exceptions from the target in TargetInvocationException,
                // which the catch turns into an error reply. Argument count or type mismatches
                // raise other exceptions that are not caught here.
                var result = method.Invoke(target, args);
                // The choice rests on the declared return type. An interface-typed result is
                // therefore always kept here and sent as an id, whatever its runtime class.
                if (result != null && method.ReturnType.IsInterface)
                {
                    // Interfaces cross as the id of the instance kept here and the interface name.
                    rep.Value.Value = InterfaceDelegateBuilder.AddObject(result);
                    rep.Value.ValueType = method.ReturnType.AssemblyQualifiedName;
                }
                else if (result != null)
                {
                    // Other results travel as ToString text plus their runtime type's
                    // assembly-qualified name. A null result, including one from a void method,
                    // leaves rep.Value unchanged and still returns true.
                    rep.Value.Value = result.ToString();
                    rep.Value.ValueType = result.GetType().AssemblyQualifiedName;
                }
                return true;
            }
            catch (TargetInvocationException ex)
            {
                rep.Status = -1;
                // Only the inner exception's message goes into the reply. Its type and stack trace
                // are not sent.
                rep.Error = ex.InnerException.Message;
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DiscoverMethods(Dictionary<string, MethodInfo> _boxes)
        {
            // By name, as ClientLib sends them (MethodInfo.Name, e.g. get_Count), the interface's own
            // and its base interfaces' methods.
            foreach (var type in new[] { interfaceType }.Concat(interfaceType.GetInterfaces()))
            {
                // GetMethods yields only public methods, and the indexer overwrites existing keys.
                // Among overloads, or a base-interface method sharing a derived method's name, the
                // one seen last wins, since base interfaces come after interfaceType.
                foreach (var method in type.GetMethods())
                {
                    _boxes[method.Name] = method;
                }
            }
        }
    }
}
