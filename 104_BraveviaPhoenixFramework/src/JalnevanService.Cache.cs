using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// The value cache behind Phoenix. The native bridge this class fronted is not part of the
    /// product here, so the cache is the G object store itself: a key in any of the accepted
    /// forms ("Phoenix.G.a.b", "phoenix.container.G.a.b", "G.a.b", "#a.b", "container.a.b" or
    /// "a.b") is reduced to its G path and resolved through G's accessor chain.
    /// </summary>
    internal static partial class JalnevanService
    {
        private static readonly string[] prefixes = { "phoenix.container.G", "Phoenix.G", "container", "G" };

        /// <summary>
        /// Runs Phoenix's change events and UI calls; the host sets it to its UI thread. Until
        /// then calls run on the calling thread.
        /// </summary>
        internal static ISynchronizeInvoke SynchronizingObject { get; set; } = new ContextInvoker(null);

        /// <summary>
        /// The G path of a Phoenix key, without any prefix.
        /// </summary>
        internal static string ToGPath(string key)
        {
            key = key.Trim();
            if (key.StartsWith(Phoenix.Prefix_Sharp))
                return key.Substring(1).TrimStart('.');
            foreach (var prefix in prefixes)
            {
                if (key == prefix)
                    return string.Empty;
                if (key.StartsWith(prefix) && (key[prefix.Length] == '.' || key[prefix.Length] == '['))
                    return key.Substring(prefix.Length).TrimStart('.');
            }
            return key;
        }

        internal static MemberAccessor BindCachedField(string key)
        {
            var path = ToGPath(key);
            if (path.Length == 0)
                return DynamicGlobalAccessor.Instance;
            MemberAccessor accessor;
            return G.TryGetAccessor(path, out accessor) ? accessor : null;
        }

        internal static MemberAccessor GetCachedValue(string key)
        {
            return BindCachedField(key);
        }

        /// <summary>
        /// Writes value at key; throws when the path does not lead to a writable member.
        /// </summary>
        internal static void SetCacheField(string key, object value)
        {
            var path = ToGPath(key);
            if (path.Length == 0 || !G.TrySetObject(path, value))
                throw new InvalidOperationException($"can not set phoenix value [{key}]");
        }

        /// <summary>
        /// Calls the public method named function on the object at path with args.
        /// </summary>
        internal static object CallExt(string path, string function, object[] args)
        {
            args = args ?? new object[0];
            var target = Phoenix.GetObject(path);
            if (target == null)
                throw new InvalidOperationException($"phoenix object [{path}] not found");
            var method = target.GetType().GetMethods()
                .FirstOrDefault(m => m.Name == function && m.GetParameters().Length == args.Length);
            if (method == null)
                throw new MissingMethodException(target.GetType().FullName, function);
            var parameters = method.GetParameters();
            var values = args.Select((a, i) => a == null || parameters[i].ParameterType.IsInstanceOfType(a)
                ? a : Convert.ChangeType(a, parameters[i].ParameterType)).ToArray();
            return method.Invoke(target, values);
        }
    }

    /// <summary>
    /// ISynchronizeInvoke over a SynchronizationContext (null: the calling thread). A delegate is
    /// called with args as its argument list; a null or short list is filled with nulls.
    /// </summary>
    internal sealed class ContextInvoker : ISynchronizeInvoke
    {
        private readonly SynchronizationContext context;
        private readonly Thread thread;

        public ContextInvoker(SynchronizationContext context)
        {
            this.context = context;
            thread = context == null ? null : Thread.CurrentThread;
        }

        public bool InvokeRequired => thread != null && thread != Thread.CurrentThread;

        public IAsyncResult BeginInvoke(Delegate method, object[] args)
        {
            var task = new System.Threading.Tasks.TaskCompletionSource<object>();
            SendOrPostCallback run = _ =>
            {
                try { task.SetResult(Call(method, args)); }
                catch (Exception e) { task.SetException(e); }
            };
            if (context == null) run(null); else context.Post(run, null);
            return task.Task;
        }

        public object EndInvoke(IAsyncResult result)
        {
            return ((System.Threading.Tasks.Task<object>)result).Result;
        }

        public object Invoke(Delegate method, object[] args)
        {
            if (!InvokeRequired)
                return Call(method, args);
            object result = null;
            context.Send(_ => result = Call(method, args), null);
            return result;
        }

        private static object Call(Delegate method, object[] args)
        {
            var count = method.GetType().GetMethod("Invoke").GetParameters().Length;
            var list = new object[count];
            if (args != null)
                Array.Copy(args, list, Math.Min(args.Length, count));
            return method.DynamicInvoke(list);
        }
    }
}
