using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Dynamic;
using System.Linq;
using System.Runtime.CompilerServices;
using Bravevia.Phoenix.Extensions.PhoenixItem;
using Bravevia.Phoenix.Framework.Library;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// 公共对象
    /// 注意：
    ///     本类型用于在不同的模块之间存储数据
    ///     切记：对非常复杂的逻辑对象，请使用Bravevia.Phoenix.Framework.Library中定义的
    /// </summary>
    public static class G
    {
        /// <summary>
        /// G对象的拷贝
        /// 本对象仅和G建立引用关系,便于后续做改造
        /// </summary>
        #region Fields

        internal static ConcurrentDictionary<string, object> objectContainer = new ConcurrentDictionary<string, object>();

        internal static ConcurrentDictionary<string, MemberAccessor> objectCache = new ConcurrentDictionary<string, MemberAccessor>();

        private static ConcurrentDictionary<string, Type> typeCache = new ConcurrentDictionary<string, Type>();
        private static GProxy gProxy = null;
        public static GProxy GProxy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return gProxy;
            }
        }
        private static readonly Lazy<Bravevia.Phoenix.Framework.Library.PhoenixItem> RootItem = new Lazy<Bravevia.Phoenix.Framework.Library.PhoenixItem>(() => new Bravevia.Phoenix.Framework.Library.PhoenixItem("", PhoenixItemType.Path));

        private static object lockObj = new object();
        #endregion
        #region API

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ICollection<string> GetGKeys()
        {
            return objectContainer.Keys;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<KeyValuePair<string, object>> GetObjectEnumerable()
        {
            foreach (var kv in objectContainer)
            {
                yield return kv;
            }
        }
        /// <summary>
        /// 增加静态对象
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddObject(string key, object value)
        {
            SetObject(key, value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddToGRoot(string path, Bravevia.Phoenix.Extensions.PhoenixItem.IPhoenixItem pitem)
        {
            AddPhoenixItem(path, pitem);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPhoenixItem(string path, Bravevia.Phoenix.Extensions.PhoenixItem.IPhoenixItem pitem)
        {
            G.SetObject(path, pitem);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bravevia.Phoenix.Extensions.PhoenixItem.IPhoenixItem FindPhoenixItem(string path)
        {
            return G.GetObject(path) as Bravevia.Phoenix.Extensions.PhoenixItem.IPhoenixItem;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IPhoenixItem GetRoot()
        {
            return RootItem.Value;
        }
        /// <summary>
        /// 移除某个静态对象
        /// </summary>
        /// <param name="key"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RemoveObject(string key)
        {
            object value;
            objectContainer.TryRemove(key, out value);
        }
        /// <summary>
        /// 尝试根据key取某个静态对象--存储的对象类型可以任意：value类型和引用类型
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetObject(string path)
        {
            object r = null;
            if (TryGetObject(path, out r))
            {
                return r;
            }
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TryGetObject(string path, out object obj)
        {
            MemberAccessor accessor;
            if (TryGetAccessor(path, out accessor))
            {
                obj = accessor.GetValue();
                return true;
            }
            obj = null;
            return false;
        }
        /// <summary>
        /// 增加或修改静态对象
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetObject(string path, object value)
        {
            var yn = G.TrySetObject(path, value);
            Debug.Assert(yn);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TrySetObject(string path, object value)
        {
            MemberAccessor accessor;
            if (objectCache.TryGetValue(path, out accessor))
            {
                if (accessor == null)
                {
                    return false;
                }

                if (value == null)
                {
                    return accessor.TrySetValue(null);
                }

                if (accessor.DelcaredType.IsInstanceOfType(value))
                {
                    return accessor.TrySetValue(value);
                }
                else
                {
                    try
                    {
                        if (accessor is DynamicObjectAccessor)
                        {
                            return accessor.TrySetValue(value);
                        }
                        else if (accessor is ExpandoObjectAccessor)
                        {
                            return accessor.TrySetValue(value);
                        }
                        else
                        {
                            var converted = Convert.ChangeType(value, accessor.DelcaredType);
                            return accessor.TrySetValue(converted);
                        }
                    }
                    catch (Exception ex)
                    {
                        return false;
                    }
                }
            }
            else
            {
                if (Framework.InvalidTracker.Switch>0)
                {
                    if (InvalidTracker.Switch == 1)
                    {
                        InvalidTracker.Track(path);
                    }
                    else if (InvalidTracker.Switch == 2)
                    {
#if DEBUG
                    InvalidTracker.Track(path);
#endif
                    }
                    else if (InvalidTracker.Switch>2)
                    {
                        return false;
                    }
                }
                objectCache.TryAdd(path, null);
                lock (lockObj)
                {
                    ParseAndGetAccessorByPath(path);
                }
                return TrySetObject(path,value);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Type GetObjectType(string key)
        {
            var value = GetObject(key);
            if (value == null)
            {
                return null;
            }
            return value.GetType();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MemberAccessor GetAccessor(string path)
        {
            MemberAccessor accessor;
            var result = G.TryGetAccessor(path, out accessor);
            if (result)
            {
                return accessor;
            }
            else
            {
                throw new Exception($"can not found accessor by key:{path}");
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TryGetAccessor(string path, out MemberAccessor accessor)
        {
            if (objectCache.TryGetValue(path, out accessor))
            {
                if (accessor!=null)
                {
                    return true;
                }
            }
            else
            {
                objectCache.TryAdd(path, null);
            }            
            accessor = ParseAndGetAccessorByPath(path);
            return accessor != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static MemberAccessor ParseAndGetAccessorByPath(string path)
        {
            List<PathItem> address = null;
            if (!G.TransForm(path, ref address))
            {
                return null;
            }
            MemberAccessor currentAccessor = DynamicGlobalAccessor.Instance;
            foreach (var k in address)
            {
                currentAccessor = objectCache.AddOrUpdate($"{path},{k.Text}", (key) => {

                    return currentAccessor.Child(k);
                }, (key, v) => {
                    UpdateAccessor(path, ref currentAccessor, v ?? currentAccessor.Child(k));
                    return currentAccessor;
                });
                if (currentAccessor == null)
                {
                    Logger.Instance?.Warn($"not found thr item [{path}]'s param [{k.Text}]!");
                    break;
                }
            }
            objectCache.TryUpdate(path, currentAccessor, null);
            if (gProxy == null)
            {
                G.gProxy = new GProxy();
            }
            return currentAccessor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void UpdateAccessor(string path, ref MemberAccessor preAccessor, MemberAccessor currentAccessor)
        {
            if (currentAccessor == null)
            {
                Logger.Instance?.Warn($"object path [{path}] was error,please check it!");
                objectCache.TryRemove(path, out var accessor);
                preAccessor = null;
            }
            else
            {
                preAccessor = currentAccessor;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TransForm(string path, ref List<PathItem> address)
        {
            if (IsPath(path))
            {
                if (path.StartsWith("."))
                {
                    var tmpPaths = path.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    tmpPaths.Insert(0, ".");
                    address = tmpPaths.Select(i => new PathItem(i)).ToList();
                    return true;
                }
                else
                {
                    address = path.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries).Select(i => new PathItem(i)).ToList();
                    return true;
                }
            }
            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPath(string key)
        {
            // A path is any non-empty key that does not end with a dot; a leading dot marks the
            // root step.
            return !string.IsNullOrEmpty(key) && !key.EndsWith(".");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsValueTypealueType(object value)
        {
            if (value is null)
            {
                return false;
            }
            var type = value.GetType();
            return type.IsValueType || type == typeof(string);
        }

        #endregion
        #region Dynamic
        private static object d = null;
        internal static object Dynamic
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return d ?? (d = new G.DynamicGlobal());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Compile()
        {
        }

        #endregion
        public class DynamicGlobal : DynamicObject
        {
            internal IPhoenixObject phoenixObj = G.GetRoot()?.AsObject();
            readonly ConcurrentDictionary<string, DynamicObject> dynaCache = new ConcurrentDictionary<string, DynamicObject>();

            [MethodImpl(MethodImplOptions.NoInlining)]
            public DynamicGlobal()
            {
            }
            public object this[string name]
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return phoenixObj.GetItem(name);
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    phoenixObj.TrySetItem(name, value);
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override bool TryGetMember(GetMemberBinder binder, out object result)
            {
                return TryGetItem(binder.Name, out result);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private bool TryGetItem(string name, out object result)
            {
                return phoenixObj.TryGetItem(name, out result);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override bool TrySetMember(SetMemberBinder binder, object value)
            {
                return TrySetItem(binder.Name, value);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private bool TrySetItem(string name, object value)
            {
                return phoenixObj.TrySetItem(name, value);
            }
        }

        public class DynamicContainer : DynamicObject
        {
            internal IPhoenixContainer container;
            private readonly ConcurrentDictionary<int, DynamicObject> dynaCache = new ConcurrentDictionary<int, DynamicObject>();
            private readonly ConcurrentDictionary<string, DynamicObject> indexerCache = new ConcurrentDictionary<string, DynamicObject>();

            [MethodImpl(MethodImplOptions.NoInlining)]
            public DynamicContainer()
            {
            }
            public object this[int index]
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return container.GetItem(index);
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    container.TrySetItem(index, value);
                }
            }
            public object this[string name]
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return container.GetItem(name);
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    container.TrySetItem(name, value);
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override bool TryGetMember(GetMemberBinder binder, out object result)
            {
                return TryGetItem(binder.Name, out result);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private bool TryGetItem(string name, out object result)
            {
                return container.TryGetItem(name, out result);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override bool TrySetMember(SetMemberBinder binder, object value)
            {
                return TrySetItem(binder.Name, value);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private bool TrySetItem(string name, object value)
            {
                return container.TrySetItem(name, value);
            }
        }
    }
}
