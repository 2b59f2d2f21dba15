/*
 * Creates and caches one IAccessorObject per exact path string. Value-type members get the generic
 * AccessorObject<T>, and reference types get the plain AccessorObject. Later lookups of the same
 * path return the same instance, which lets AccessorObject build parent chains cheaply.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.Plc
{
    public static class AccessorObjectFactory
    {
        private static readonly ConcurrentDictionary<string, IAccessorObject> cachedAccessorObjects = new ConcurrentDictionary<string, IAccessorObject>();

        public static IAccessorObject GetAccessorObject(string path)
        {
            // GetOrAdd may run this factory more than once for the same path under contention, but
            // only one result is stored. An exception leaves nothing cached, so a later call tries
            // again.
            var r = cachedAccessorObjects.GetOrAdd(path, key =>
            {
                MemberAccessor accessor;
                if (!Bravevia.Phoenix.Framework.Phoenix.TryGetAccessor(path, out accessor))
                {
                    throw new KeyNotFoundException(path + "寻址不存在！");
                }

                Type memberType = accessor.MemberType;
                if (memberType == null)
                {
                    throw new TypeAccessException(path + "寻址不存在！");
                }

                if (memberType.IsValueType)
                {
                    // Enums map to AccessorObject of int, as the generated code asks for; other
                    // value types use their own type, from whatever assembly declares it.
                    Type s = memberType.IsEnum ? typeof(int) : memberType;
                    return (IAccessorObject)Activator.CreateInstance(typeof(AccessorObject<>).MakeGenericType(s), path);
                }
                return (IAccessorObject)Activator.CreateInstance(typeof(AccessorObject), path);
            });

            return r;
        }

        public static IAccessorObject<T> GetAccessorObject<T>(string path)
            where T : struct
        {
            // Throws InvalidCastException unless the cached object implements IAccessorObject<T>,
            // for example when the member is a reference type.
            return (IAccessorObject<T>)GetAccessorObject(path);
        }
    }
}
