/*
 * Keeps two process-wide registries used when members are called by message: a cache of closed
 * generic methods, and a reference-counted table that maps string ids to live objects. AddObject
 * gives each object a stable id and counts how often it was added. RemoveObject must be called
 * that many times before the entry goes away. GetObject resolves an id back to its object and can
 * optionally check the object's type.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Bravevia.Phoenix.Framework.MessageCenter
{
    internal static class InterfaceDelegateBuilder
    {
        private static ConcurrentDictionary<string, MethodInfo> genericMethods = new ConcurrentDictionary<string, MethodInfo>();
        private static ConcurrentDictionary<string, ObjectRef> interfaceCache = new ConcurrentDictionary<string, ObjectRef>();

        public static MethodInfo GetGenericMethod(MethodInfo mi, IList<Type> genericType)
        {
            // The key combines the declaring type, the method signature and the full names of the
            // type arguments, so each distinct closing is built once and then reused.
            string key = string.Format("{0}.{1}<{2}>", mi.DeclaringType, mi,
                string.Join(",", genericType.Select(t => t.FullName)));
            return genericMethods.GetOrAdd(key, k => mi.MakeGenericMethod(genericType.ToArray()));
        }

        public static object GetObject(Type interfaceType, string instanceId)
        {
            ObjectRef objRef;
            if (instanceId == null || !interfaceCache.TryGetValue(instanceId, out objRef))
                return null;
            // An object that does not match the requested type is treated like an unknown id and
            // yields null.
            if (interfaceType != null && !interfaceType.IsInstanceOfType(objRef.Ref))
                return null;
            return objRef.Ref;
        }

        public static string AddObject(object instance)
        {
            if (instance == null)
                return null;
            string id = GetMemory(instance);
            // Adding the same instance twice reuses one ObjectRef, so RefCount reaches 2 and two
            // RemoveObject calls are needed to drop it.
            var objRef = interfaceCache.GetOrAdd(id, k => new ObjectRef { Ref = instance });
            Interlocked.Increment(ref objRef.RefCount);
            return id;
        }

        private static long memorySeq;
        private static ConditionalWeakTable<object, string> memoryIds = new ConditionalWeakTable<object, string>();

        private static string GetMemory(object obj)
        {
            // The id is the type's full name plus a hex sequence number, e.g. the third new object
            // gives "Some.Type@00000003". The weak table returns the same id for the same object
            // for as long as that object lives.
            return memoryIds.GetValue(obj, o => string.Format("{0}@{1:X8}", o.GetType().FullName, Interlocked.Increment(ref memorySeq)));
        }

        public static void RemoveObject(string instanceId)
        {
            ObjectRef objRef;
            if (instanceId == null || !interfaceCache.TryGetValue(instanceId, out objRef))
                return;
            // At zero or below the entry is dropped. Later RemoveObject calls with the same id
            // find nothing and return.
            if (Interlocked.Decrement(ref objRef.RefCount) <= 0)
            {
                interfaceCache.TryRemove(instanceId, out objRef);
            }
        }

        public static void RemoveAllObject()
        {
            // Drops every entry regardless of counts. Ids stay assigned in the weak table, so
            // re-adding a live object yields its old id.
            interfaceCache.Clear();
        }

        private class ObjectRef
        {
            public object Ref;
            public int RefCount;
        }
    }
}
