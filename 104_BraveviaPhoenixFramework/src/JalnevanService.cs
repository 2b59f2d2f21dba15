/*
 * Declares a static service that handles items given as native pointers along with JalnevanHeader
 * pointers. It also declares a dispatcher that keeps ConditionEntity objects in a concurrent
 * dictionary keyed by uint, and an entity type that pairs a raw ConditionItem pointer with a
 * response callback taking an IntPtr. One dispatcher instance is created when the service type is
 * initialized, and length limits for strings and paths are fixed as constants.
 */
using System;
using System.Collections.Concurrent;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Messaging;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// 处理Inop到框架的服务
    /// </summary>
    internal static partial class JalnevanService
    {
        internal const int MAX_STRING_LEN = 512;
        internal const int MAX_PHOENIXPATH_LEN = 256;

        /// <summary>
        /// Created once during type initialization and shared by every caller of the service.
        /// </summary>
        static ConditionDispatcher conditionDispatch = new ConditionDispatcher();

        /// <summary>
        /// Being static, this event keeps its handlers referenced for the life of the process
        /// unless they are removed.
        /// </summary>
        internal static event EventHandler OnException;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static unsafe void GetPhoenix(IntPtr item, JalnevanHeader* header, bool needTrack)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static unsafe void GetPhoenixInfo(IntPtr item, JalnevanHeader* header, bool needTrack)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void HandleItem(IntPtr item)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static bool TrySetObject(string key, object value)
        {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Binding()
        {
        }

        /// <summary>
        /// The factory runs only on the first read of Value. With the default thread-safe mode it
        /// runs at most once, and it yields false.
        /// </summary>
        static readonly Lazy<Boolean> LazyIJalnevanServiceConfig = new Lazy<bool>(() =>
        {
            return false;
        });
    }

    internal class ConditionDispatcher
    {
        /// <summary>
        /// ConcurrentDictionary allows reads and changes from several threads without an outer
        /// lock. Its uint key has the same type as ConditionEntity.UniqueId.
        /// </summary>
        ConcurrentDictionary<uint, ConditionEntity> conditions;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ConditionDispatcher()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Initiate(ConditionEntity entity)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CheckCondition()
        {
        }

        /// <summary>
        /// Only the dispatcher itself can change this flag.
        /// </summary>
        public bool IsFinished { get; private set; }
    }

    /// <summary>
    /// Unsafe is needed because the entity keeps a raw ConditionItem pointer. The garbage collector
    /// does not track that memory, so it has to stay valid for as long as the entity uses it.
    /// </summary>
    unsafe class ConditionEntity
    {
        ConditionItem* target;
        Func<IntPtr, bool> responseFunc;
        string path;
        bool condition;
        MemberAccessor memberAccessor;
        bool _IsFinished;

        public uint UniqueId { get; private set; }

        public ConditionEntity(ConditionItem* ci, Func<IntPtr, bool> response)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CheckCondition()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ForceFinished()
        {
        }

        /// <summary>
        /// Backed by an explicit field, so code in the class can set _IsFinished directly as well
        /// as through the private setter.
        /// </summary>
        public bool IsFinished
        {
            get { return _IsFinished; }
            private set { _IsFinished = value; }
        }
    }

    class JalnevanServiceExceptionEventArgs : EventArgs
    {
        public JalnevanServiceExceptionEventArgs(Exception e)
        {
        }

        /// <summary>
        /// The private setter means only code inside this class, such as its constructor, can
        /// assign the exception.
        /// </summary>
        public Exception Exception { get; private set; }
    }
}
