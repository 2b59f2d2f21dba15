using System;
using System.Collections.Concurrent;
using System.Threading;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// Names of the value types Phoenix reports for a key.
    /// </summary>
    public enum ValueType
    {
        @void,
        @int,
        @float,
        @string,
        @bool,
        datetime
    }
}

namespace Bravevia.Phoenix.Infastructure
{
    /// <summary>
    /// Process-wide named objects of the data core; "phoenix.container.G" is the dynamic view of
    /// G that Phoenix.G hands out.
    /// </summary>
    internal static class ILIS
    {
        internal static readonly ConcurrentDictionary<string, object> 明缓存 = new ConcurrentDictionary<string, object>(
            new[] { new System.Collections.Generic.KeyValuePair<string, object>("phoenix.container.G", new GlobalDynamic()) });

        internal static ConcurrentDictionary<string, object> 格式按明(ConcurrentDictionary<string, object> cache)
        {
            return cache;
        }
    }

    /// <summary>
    /// G as a dynamic object: Phoenix.G.Ch0.Mode reads and writes the objects stored in G.
    /// </summary>
    internal sealed class GlobalDynamic : System.Dynamic.DynamicObject
    {
        public override bool TryGetMember(System.Dynamic.GetMemberBinder binder, out object result)
        {
            return G.TryGetObject(binder.Name, out result) && result != null;
        }

        public override bool TrySetMember(System.Dynamic.SetMemberBinder binder, object value)
        {
            return G.TrySetObject(binder.Name, value);
        }
    }

    /// <summary>
    /// Registered event handlers by id: Path is the event name and Value the delegate added.
    /// </summary>
    internal static class ReflectCache
    {
        private static int current;
        private static readonly ConcurrentDictionary<int, CacheEntry> entries = new ConcurrentDictionary<int, CacheEntry>();

        internal static int Current => current;

        internal static int Increament()
        {
            return Interlocked.Increment(ref current);
        }

        internal static void Add(int id, string path, object value)
        {
            entries[id] = new CacheEntry { Path = path, Value = value };
        }

        internal static CacheEntry Find(int id)
        {
            CacheEntry entry;
            return entries.TryGetValue(id, out entry) ? entry : null;
        }

        internal sealed class CacheEntry
        {
            public string Path;
            public object Value;
        }
    }

    internal static class UtilsExpand
    {
        /// <summary>
        /// The accessor of a G path; null when it does not resolve (Phoenix.GetAccessor's callers check for null).
        /// </summary>
        internal static MemberAccessor BindField(string key)
        {
            return JalnevanService.BindCachedField(key);
        }

        /// <summary>
        /// Records handler under the current id as the handler of the event named eventName of
        /// origin's target, and subscribes it when that target has such an event.
        /// </summary>
        internal static void AddEventHandlerOrigin(Delegate origin, string eventName, Delegate handler)
        {
            ReflectCache.Add(ReflectCache.Current, eventName, handler);
            var ei = origin.Target?.GetType().GetEvent(eventName);
            if (ei != null && ei.EventHandlerType == handler.GetType())
                ei.AddEventHandler(origin.Target, handler);
        }
    }

    internal static class JalnevanCacheService
    {
        internal static object GetObject(string key)
        {
            return Framework.Phoenix.GetObject(key);
        }
    }

    /// <summary>
    /// The items added by Phoenix.AddObject, numbered in order so that "sys.items[n]" reaches
    /// item n.
    /// </summary>
    internal static class PhoenixDBService
    {
        private static readonly ConcurrentDictionary<int, string> items = new ConcurrentDictionary<int, string>();
        private static int count;

        internal static string Find(int id)
        {
            string key;
            return items.TryGetValue(id, out key) ? key : null;
        }

        internal static void SetPhoenixValue(int id, object value)
        {
            JalnevanService.SetCacheField(Find(id), value);
        }

        internal static int AddPhoenix(string key, object value)
        {
            JalnevanService.SetCacheField(key, value);
            var id = Interlocked.Increment(ref count) - 1;
            items[id] = key;
            return id;
        }
    }
}

namespace Effectlv.ModServices
{
    internal static class MemberAccessor
    {
        /// <summary>
        /// The G path of a module key such as "G.Axes" or "#Axes"; false when key has no prefix.
        /// </summary>
        internal static bool TryTransform(string key, out string newKey)
        {
            newKey = Bravevia.Phoenix.Framework.JalnevanService.ToGPath(key);
            return newKey != key;
        }
    }
}
