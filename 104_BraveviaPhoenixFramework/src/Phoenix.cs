/*
 * A static facade that reads, writes, calls and subscribes to objects addressed by string paths.
 * It is backed by the JalnevanService cache, and by PhoenixDBService for keys of the form
 * sys.items[n]. The static constructor creates the weak-reference cache, calls
 * JalnevanService.Binding and attaches an OnException handler before any member is used. Paths
 * beginning with "phoenix.container.G", "G" or "#" are recognised by IsGPath and rewritten to
 * "container..." by TryReplacePrefix before accessor lookups. Work for the thread behind
 * JalnevanService.SynchronizingObject goes through Invoke for Call and through BeginInvoke for
 * RaiseValueChanged and BeginSetObject. AddEventHandler returns an id that RemoveEventHandler
 * later uses to find the subscription.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Text;
using Bravevia.Phoenix.Infastructure;

namespace Bravevia.Phoenix.Framework
{
    public static class Phoenix
    {
        /// <summary>
        /// 弱引用缓存储存
        /// </summary>
        private static ConcurrentDictionary<int, WeakReference> eventCache;
        /// <summary>
        /// 值变化事件
        /// </summary>
        public static event EventHandler ValueChanged;

        /// <summary>
        /// 命名空间 - 添加的事件订阅
        /// </summary>
        /// <param name="key">测量点路径</param>
        /// <param name="action">执行动作</param>
        public static int AddEventHandler(string key, Delegate action)
        {
            // 订阅者初始化
            object instance;
            // Returns -1 when the key has no cached object or its value is null.
            if (!Phoenix.TryGetObject(key, out instance))
                return -1;
            // 订阅反射缓存中的全局唯一递增计数器
            ReflectCache.Increament();
            // For a delegate with a target, the compiled wrapper holds only a WeakReference, so
            // subscribing does not keep the target alive. Once the target is collected, IsAlive is
            // false and the call is skipped. A delegate without a target is added unchanged.
            if (action.Target != null)
            {
                // 生成弱引用对象
                var weakRef = new WeakReference(action.Target);
                // 获取action的MethodInfo
                var methodInfo = action.Method;
                // 表达式树之中的参数类型改为object类型
                var parameters = methodInfo.GetParameters()
                    .Select(parameter => System.Linq.Expressions.Expression.Parameter(typeof(object), parameter.Name))
                    .ToArray();
                var target = System.Linq.Expressions.Expression.Constant(methodInfo.IsStatic ? null : weakRef);
                var arguments = parameters
                    .Select((parameter, index) => System.Linq.Expressions.Expression.Convert(parameter,
                        methodInfo.GetParameters()[index].ParameterType))
                    .Cast<System.Linq.Expressions.Expression>()
                    .AsEnumerable();
                // 编译委托实例
                var action_Current = System.Linq.Expressions.Expression.Lambda(
                    action.GetType(),
                    System.Linq.Expressions.Expression.Block(
                        System.Linq.Expressions.Expression.IfThen(
                            System.Linq.Expressions.Expression.NotEqual(
                                System.Linq.Expressions.Expression.Property(target, typeof(WeakReference).GetProperty("IsAlive")),
                                System.Linq.Expressions.Expression.Constant(false)
                                ),
                            System.Linq.Expressions.Expression.Block(
                                System.Linq.Expressions.Expression.Call(
                                    methodInfo.IsStatic ? null : System.Linq.Expressions.Expression.Convert(
                                        System.Linq.Expressions.Expression.Property(target, typeof(WeakReference).GetProperty("Target")),
                                        action.Target.GetType()),
                                    methodInfo,
                                    arguments
                                    )
                                )
                            )
                        ),
                    parameters
                ).Compile();
                // The id used here is ReflectCache.Current read after Increament, the same value
                // returned below.
                eventCache[ReflectCache.Current] = weakRef;
                UtilsExpand.AddEventHandlerOrigin(action, "Invoke", action_Current);
            }
            else
            {
                UtilsExpand.AddEventHandlerOrigin(action, "Invoke", action);
            }
            return ReflectCache.Current;
        }
        public static void RemoveEventHandler(string key, int id)
        {
            // An unknown id returns silently. Otherwise the object under key is fetched from
            // JalnevanCacheService, and the delegate in dt.Value is removed from the event named
            // dt.Path. The removal is skipped when the type has no such event.
            var dt = ReflectCache.Find(id);
            if (dt == null) return;
            var d = JalnevanCacheService.GetObject(key);
            var m = d.GetType();
            var e = m.GetEvent(dt.Path);
            e?.RemoveEventHandler(d, dt.Value as Delegate);
        }
        /// <summary>
        /// 触发变量值更新事件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="rawPath"></param>
        /// <param name="newValue"></param>
        /// <param name="oldValue"></param>
        internal static void RaiseValueChanged(string path, string rawPath, object oldValue, object newValue)
        {
            // Copying ValueChanged into h fixes the subscriber list at raise time. BeginInvoke
            // queues the raise so the caller never waits, and the sender is null. With no
            // SynchronizingObject nothing is raised.
            if (ValueChanged == null) return;
            var h = ValueChanged;
            JalnevanService.SynchronizingObject?.BeginInvoke((Action<object>)(o =>
            {
                h(null, new ValueChangedEventArgs()
                {
                    Path = path,
                    RawPath = rawPath,
                    OldValue = oldValue,
                    NewValue = newValue
                });
            }), null);
        }
        /// <summary>
        /// 建立事件委派
        /// </summary>
        /// <param name="ei">事件反射对象</param>
        /// <param name="action">执行动作</param>
        /// <returns>事件委派</returns>
        private static Delegate CreateEventDelegate(EventInfo ei, Delegate action)
        {
            // Unlike the Lua_Callback helper, this lambda passes the event's arguments through to
            // action and returns what action returns.
            var eventType = ei.EventHandlerType;
            var parameters = eventType.GetMethod("Invoke")
                             .GetParameters()
                             .Select(parameter => System.Linq.Expressions.Expression.Parameter(parameter.ParameterType))
                             .ToArray();

            return System.Linq.Expressions.Expression.Lambda(eventType,
                System.Linq.Expressions.Expression.Invoke(System.Linq.Expressions.Expression.Constant(action), parameters),
                parameters).Compile();
        }
        /// <summary>
        /// 值变化事件参数
        /// </summary>
        public class ValueChangedEventArgs : EventArgs
        {
            /// <summary>
            /// 路径
            /// </summary>
            public string Path { get; set; }
            /// <summary>
            /// 源路径
            /// </summary>
            public string RawPath { get; set; }
            /// <summary>
            /// 旧值
            /// </summary>
            public object OldValue { get; set; }
            /// <summary>
            /// 新值
            /// </summary>
            public object NewValue { get; set; }
        }

        /// <summary>
        /// 命名空间 - 动态调用方法
        /// </summary>
        /// <param name="path">获取方式： namespace.key</param>
        /// <param name="function">执行方式： method(slot1, slot2, nslot)</param>
        /// <param name="args">参数列表</param>
        /// <returns>返回值</returns>
        public static object Call(string path, string function, object[] args)
        {
            // Invoke blocks until CallExt has run on the synchronizing thread, so ret is set
            // before it is returned. With no SynchronizingObject the call is skipped and null
            // comes back.
            object ret = null;
            JalnevanService.SynchronizingObject?.Invoke((Action<object>)(o =>
            {
                ret = JalnevanService.CallExt(path, function, args);
            }), null);
            return ret;
        }
        /// <summary>
        /// 原始的路径请求
        /// </summary>
        /// <param name="key"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static object Call(string key, object[] args)
        {
            object ret = Phoenix.GetObject(key);
            // A delegate stored under key is invoked with args and its result returned. Any other
            // value, or null, is returned as found.
            if (ret is Delegate) ret = ((Delegate)ret).DynamicInvoke(args);
            return ret;
        }

        // ==============================================================================================
        // ==============================================================================================
        // ==============================================================================================
        static Phoenix()
        {
            Phoenix.eventCache = new ConcurrentDictionary<int, WeakReference>();
            JalnevanService.Binding();
            JalnevanService.OnException += (s, e) =>
            {
                JalnevanService.SynchronizingObject?.BeginInvoke((Action<object>)(o =>
                {
                }), null);
            };
        }

        /// <summary>
        /// G对象路径前缀
        /// </summary>
        public static string Prefix_G { get { return "phoenix.container.G"; } }
        /// <summary>
        /// 兼容性支持
        /// </summary>
        public static string Brief_Prefix_G { get { return "G"; } }
        /// <summary>
        /// 兼容性支持
        /// </summary>
        public static string Prefix_Sharp { get { return "#"; } }
        /// <summary>
        /// 全局Phoenix对象，负责对象持有
        /// </summary>
        public static dynamic G
        {
            get
            {
                // Read from ILIS on every access rather than held in a field here.
                return ILIS.格式按明(ILIS.明缓存)["phoenix.container.G"];
            }
        }
        /// <summary>
        /// 检查Phoenix访问命名是否属于GPath
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool IsGPath(string path)
        {
            // Matching is by plain prefix, so any path beginning with G counts, such as "Gauge.x".
            return path.StartsWith(Phoenix.Prefix_G) || path.StartsWith(Phoenix.Prefix_Sharp) || path.StartsWith(Phoenix.Brief_Prefix_G);
        }
        /// <summary>
        /// 加载访问器
        /// </summary>
        /// <param name="key">完整路径</param>
        /// <returns>访问器</returns>
        public static MemberAccessor GetAccessor(string key)
        {
            string newKey;
            if (Phoenix.TryReplacePrefix(key, out newKey))
            {
                key = newKey;
            }
            // GetAccessor binds through UtilsExpand.BindField. TryGetAccessor instead uses
            // JalnevanService.BindCachedField and reports failure as a null accessor.
            var accessor = UtilsExpand.BindField(key);
            return accessor;
        }
        /// <summary>
        /// 加载访问器
        /// </summary>
        /// <param name="key">写完整的key</param>
        /// <param name="accessor">输出访问器</param>
        /// <returns>是否成功</returns>
        public static bool TryGetAccessor(string key, out MemberAccessor accessor)
        {
            string newKey;
            if (Phoenix.TryReplacePrefix(key, out newKey))
            {
                key = newKey;
            }
            accessor = JalnevanService.BindCachedField(key);
            return accessor != null;
        }
        /// <summary>
        /// 从 phoenix.container.{类型位置}.{放置的东西}里获取值
        /// key对以前的版本具有索引功能
        /// </summary>
        /// <param name="key">完整路径</param>
        /// <returns>值</returns>
        public static object GetObject(string key)
        {
            // Returns null for a missing key. The key is passed as given, without
            // TryReplacePrefix.
            return JalnevanService.GetCachedValue(key)?.Value;
        }
        /// <summary>
        /// 尝试获取值
        /// </summary>
        /// <param name="key">源路径</param>
        /// <param name="value">输出值</param>
        /// <returns>查询成功</returns>
        public static bool TryGetObject(string key, out object value)
        {
            // A cached entry whose value is null reports false, the same as a missing key.
            value = JalnevanService.GetCachedValue(key)?.Value;
            return value != null;
        }

        /// <summary>
        /// 尝试替换旧的访问方式 反馈是否替换
        /// </summary>
        internal static bool TryReplacePrefix(string key, out string newKey)
        {
            // Prefixes are checked longest first, so "phoenix.container.G.a", "G.a" and "#a" all
            // become "container.a". Any other key starting with G is rewritten too, so "Gx"
            // becomes "containerx".
            newKey = key;
            if (key.StartsWith(Phoenix.Prefix_G))
            {
                newKey = "container" + key.Substring(Phoenix.Prefix_G.Length);
                return true;
            }
            else if (key.StartsWith(Phoenix.Brief_Prefix_G))
            {
                newKey = "container" + key.Substring(Phoenix.Brief_Prefix_G.Length);
                return true;
            }
            else if (key.StartsWith(Phoenix.Prefix_Sharp))
            {
                newKey = "container." + key.Substring(Phoenix.Prefix_Sharp.Length);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 为phoenix赋值
        /// </summary>
        /// <param name="key">完整路径</param>
        /// <param name="value">设定值</param>
        public static void SetObject(string key, object value)
        {
            int id;
            // Keys of the form sys.items[n] go to PhoenixDBService and are ignored when id n is
            // not found. All other keys are written to the JalnevanService cache, and exceptions
            // propagate to the caller.
            if (Phoenix.IsIDPhoenixItem(key, out id))
            {
                var pho = PhoenixDBService.Find(id);
                if (pho != null)
                    PhoenixDBService.SetPhoenixValue(id, value);
            }
            else
            {
                JalnevanService.SetCacheField(key, value);
            }
        }

        private static bool IsIDPhoenixItem(string key, out int outId)
        {
            // The match is case-insensitive and anchored, so "SYS.ITEMS[12]" gives id 12 while
            // "sys.items[12].x" does not match. A number too large for int makes int.Parse throw
            // OverflowException.
            var match = System.Text.RegularExpressions.Regex.Match(key, @"^sys\.items\[(\d+)\]$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (match.Success)
            {
                outId = int.Parse(match.Groups[1].Value);
                return true;
            }
            else
            {
                outId = 0;
                return false;
            }
        }
        /// <summary>
        /// 为phoenix赋值 不抛出异常
        /// </summary>
        /// <param name="key">完整路径</param>
        /// <param name="value">设定值</param>
        /// <returns>是否设置成功</returns>
        public static bool TrySetObject(string key, object value)
        {
            // Routes the same way as SetObject, but any exception, including that overflow,
            // returns false. An unknown item id still returns true.
            try
            {
                int id;
                if (Phoenix.IsIDPhoenixItem(key, out id))
                {
                    var pho = PhoenixDBService.Find(id);
                    if (pho != null)
                        PhoenixDBService.SetPhoenixValue(id, value);
                }
                else
                {
                    JalnevanService.SetCacheField(key, value);
                }
            }
            catch { return false; }
            return true;
        }

        /// <summary>
        /// 异步为phoenix赋值 不抛出异常
        /// </summary>
        /// <param name="key">完整路径</param>
        /// <param name="value">设定值</param>
        public static void BeginSetObject(string key, object value)
        {
            // The call is queued and not awaited, so its success result is discarded. With no
            // SynchronizingObject nothing is set.
            JalnevanService.SynchronizingObject?.BeginInvoke(new Action<object>(o => TrySetObject(key, value)), null);
        }
        /// <summary>
        /// 使用默认路径增加变量
        /// </summary>
        /// <param name="key">规范路径</param>
        /// <param name="value">动态值</param>
        public static void AddObject(string key, object value)
        {
            string newKey;
            // The key is first rewritten whenever MemberAccessor.TryTransform reports a transform,
            // then added through PhoenixDBService.
            if (Effectlv.ModServices.MemberAccessor.TryTransform(key, out newKey))
            {
                key = newKey;
            }
            PhoenixDBService.AddPhoenix(key, value);
        }
        /// <summary>
        /// 获取一个phoenix对象，并返回其.net类型
        /// </summary>
        /// <param name="key">传入键</param>
        /// <returns>返回一个类型</returns>
        public static Type GetObjectType(string key)
        {
            // For a stored delegate the reported type is its return type, so a Func<int> gives int
            // and a void method gives void. A missing key gives null.
            var value = Phoenix.GetObject(key);
            if (value is Delegate)
            {
                return ((Delegate)value).GetMethodInfo().ReturnType;
            }
            else if (value != null)
            {
                return value.GetType();
            }
            return null;
        }

        /// <summary>
        /// 获取一个phoenix对象，并返回其类型名
        /// </summary>
        /// <param name="key">传入键</param>
        /// <returns>返回类型名</returns>
        public static string GetObjectTypeName(string key)
        {
            // double is reported with the same name as float. Types not listed fall back to
            // FullName, and a missing key gives null.
            var type = Phoenix.GetObjectType(key);
            if (type == typeof(void))
            {
                return ValueType.@void.ToString();
            }
            if (type == typeof(int))
            {
                return ValueType.@int.ToString();
            }
            else if (type == typeof(float))
            {
                return ValueType.@float.ToString();
            }
            else if (type == typeof(double))
            {
                return ValueType.@float.ToString();
            }
            else if (type == typeof(string))
            {
                return ValueType.@string.ToString();
            }
            else if (type == typeof(bool))
            {
                return ValueType.@bool.ToString();
            }
            else if (type == typeof(DateTime))
            {
                return ValueType.datetime.ToString();
            }
            return type?.FullName;
        }
    }
}
