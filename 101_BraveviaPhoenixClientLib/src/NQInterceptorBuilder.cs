/*
 * Maps an interface type and a remote instance id to a local object implementing that interface,
 * so results that refer to server objects can be used in place. Generic collection and observable
 * interfaces are matched by their generic definition and built by reflection over their element
 * type. A fixed set of Phoenix interfaces is matched exactly.
 */
using System;
using System.Collections.Generic;

using Bravevia.Phoenix.Framework.Library;
using Bravevia.Phoenix.Extensions.PhoenixItem;
using Bravevia.Phoenix.Extensions.Service;

namespace Bravevia.Phoenix.ClientLib
{
    static class NQInterceptorBuilder
    {
        static public object Build(ClientLibImpl clientLib, Type ti, string instanceId)
        {
            // Non-interface types are rejected up front, with the type name used as both the
            // message and the parameter name.
            if (!ti.IsInterface)
                throw new ArgumentException(ti.FullName + " must be an interface", ti.FullName);

            // Matching is on the exact generic definition, so an interface that derives from one
            // of these does not match and falls through to the final exception.
            if (ti.IsGenericType && ti.GetGenericTypeDefinition() == typeof(IObservable<>))
            {
                // Only the observable delegate also receives the interface type, which it sends as
                // the interface name in its Subscribe request.
                return Activator.CreateInstance(typeof(ObservableDelegate<>).MakeGenericType(ti.GenericTypeArguments[0]), clientLib, ti, instanceId);
            }
            else if (ti.IsGenericType && ti.GetGenericTypeDefinition() == typeof(IReadOnlyList<>))
            {
                return Activator.CreateInstance(typeof(ReadOnlyListDelegate<>).MakeGenericType(ti.GenericTypeArguments[0]), clientLib, instanceId);
            }
            else if (ti.IsGenericType && ti.GetGenericTypeDefinition() == typeof(IEnumerable<>))
            {
                return Activator.CreateInstance(typeof(EnumerableDelegate<>).MakeGenericType(ti.GenericTypeArguments[0]), clientLib, instanceId);
            }
            else if (ti.IsGenericType && ti.GetGenericTypeDefinition() == typeof(IEnumerator<>))
            {
                return Activator.CreateInstance(typeof(EnumeratorDelegate<>).MakeGenericType(ti.GenericTypeArguments[0]), clientLib, instanceId);
            }
            else if (ti.IsGenericType && ti.GetGenericTypeDefinition() == typeof(IReadOnlyCollection<>))
            {
                return Activator.CreateInstance(typeof(ReadOnlyCollectionDelegate<>).MakeGenericType(ti.GenericTypeArguments[0]), clientLib, instanceId);
            }
            else if (ti.IsGenericType && ti.GetGenericTypeDefinition().FullName == "System.Collections.Generic.IReadOnlyDictionary`2" && ti.GenericTypeArguments[0] == typeof(string) && ti.GenericTypeArguments[1] == typeof(IPhoenixItem))
            {
                return new ReadOnlyDictionaryDelegate<string, IPhoenixItem>(clientLib, instanceId);
            }
            else if (ti == typeof(IPhoenixObject))
            {
                return new PhoenixObjectDeletegate(clientLib, instanceId);
            }
            else if (ti == typeof(IPhoenixItem))
            {
                return new PhoenixItemDelegate(clientLib, instanceId);
            }
            else if (ti == typeof(IPhoenixContainer))
            {
                return new PhoneixContanierDelegate(clientLib, instanceId);
            }
            else if (ti == typeof(IPhoenixProperty))
            {
                return new PhoenixPropertyDelegate(clientLib, instanceId);
            }
            else if (ti == typeof(IPhoenixMetaData))
            {
                return new PhoenixMetaDataDelegate(clientLib, instanceId);
            }
            else if (ti ==typeof(ILogEntity))
            {
                return new PhoenixLogEntityDelegate(clientLib, instanceId);
            }

            throw new InvalidOperationException("NQInterceptorBuilder : Unsupport interface " + ti.Name);
        }

        
    }
}
