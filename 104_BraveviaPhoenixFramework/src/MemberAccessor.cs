/*
 * Models access to members along an object path. A MemberAccessor is built over an instance, held
 * weakly, and a PathItem; it links to its parent through PreAccessor and derives its dotted path
 * by walking that chain up to a root that adds no segment. Reads flow GetMemberValue →
 * InnerGetMemberValue, which bumps the get counter and defers to the subclass's abstract GetValue.
 * Writes go to a two-argument SetValue overload, and the typed Dir* helpers wrap both with casting
 * or boxing. ParseValue coerces incoming values to the declared member type, and PortMappingProxy
 * adapts a generic PortMapping<T> to IPortMapping.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Bravevia.Phoenix.Framework.ModType;
using Bravevia.Phoenix.Messages;
using Bravevia.Phoenix.Messaging;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Runtime.ExceptionServices;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// Wraps a PortMapping&lt;T&gt; for a value type T behind the non-generic IPortMapping
    /// interface; the wrapped mapping is fixed at construction through the readonly field.
    /// </summary>
    internal sealed class PortMappingProxy<T> : IPortMapping where T : struct
    {
        private readonly PortMapping<T> portMapping;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PortMappingProxy(PortMapping<T> portMapping)
        {
            this.portMapping = portMapping;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetValue()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetValue(object v)
        {
        }
    }

    /// <summary>
    /// 成员成员访问器
    /// <para>一个MemberAccessor对应一个成员或属性</para>
    /// </summary>
    public abstract partial class MemberAccessor
    {

        /// <summary>
        /// Incremented by the base InnerGetMemberValue on every read attempt, whether or not it
        /// succeeds, and exposed through GetCount.
        /// </summary>
        private ulong _getCount_notrelyonlock_inlock = 0;
        private ulong _setCount_notrelyonlock_inlock = 0;

        internal bool NeedCompile = false;

        private Func<object, object> CompileGet;
        private Func<object, object, bool> CompileSet;

        private object CompileGetT;
        private object CompileSetT;

        private string declareString;
        private string dictPhoenixPath;
        private string dictAddString;
        private bool? enableCompile;
        private readonly object[] attributes;

        private string theType;

        private string pp;
        /// <summary>
        /// Cache for PhoenixPath_Raw, filled on its first read.
        /// </summary>
        private string ppr;
        /// <summary>
        /// Held weakly so the accessor does not keep the target object alive; null when the
        /// accessor was built without an instance.
        /// </summary>
        private WeakReference _weakInstance;
        private PathItem coreItem;
        private Type instanceType;
        private Type memberType;
        private Dictionary<string, object> attrs = new Dictionary<string, object>();
        private bool canCache;
        private bool canRead;
        private bool canWrite;
        private bool dirty;
        /// <summary>
        /// Parent in the accessor chain; PhoenixPath and TryGetOwnerObject both read through it,
        /// and a null parent marks the root.
        /// </summary>
        private MemberAccessor preAccessor;
        private List<MemberAccessor> _refAccessorList;
        private Lazy<ReaderWriterLockSlim> _accessorLocker;

        /// <summary>
        /// Subclass hook that actually reads the member; its bool result reports success and is
        /// passed straight back by InnerGetMemberValue.
        /// </summary>
        protected abstract bool GetValue(out object value);

        protected abstract bool SetValue(object value);

        #region 初始化，参数设置

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ParseParameter()
        {
        }

        public ulong GetCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _getCount_notrelyonlock_inlock;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
            }
        }

        public ulong SetCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _setCount_notrelyonlock_inlock;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
            }
        }

        public object DiagnosticValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetValue();
            }
        }

        internal string DeclareString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        internal string DictAddString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetDeclareGetString()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsNullable(Type t)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GenerateDeclareGetLine(bool isValueType)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetDeclareSetString()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GenerateDeclareSetLine(bool isValueType)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GenerateName(string path)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string TypeTransForm(Type type)
        {
            return null;
        }

        private bool EnableCompile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsUIAccessor(MemberAccessor accessor)
        {
            return true;
        }

        private bool CanCompileSet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        private bool CanCompileGet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        private bool CanCompileGetT
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        private bool CanCompileSetT
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BindingGAccessor(IGAccessor accessor)
        {
        }

        #endregion 初始化，参数设置

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MemberAccessor CreateMemberAccessor(
            object instance,
            PathItem pathItem
        )
        {
            return null;
        }

        /// <summary>
        /// 该accessor的所有属性
        /// </summary>
        /// <returns>属性集合</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual object[] GetAttrs()
        {
            return new object[0];
        }

        #region 属性字段取值赋值

        /// <summary>
        /// A null instance leaves both the weak reference and InstanceType null. Reading and
        /// writing start enabled; subclasses narrow them through the protected CanRead and CanWrite
        /// setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected MemberAccessor(object instance, PathItem pathItem, string pre)
        {
            _weakInstance = instance == null ? null : new WeakReference(instance);
            instanceType = instance?.GetType();
            coreItem = pathItem;
            PhoenixPre = pre;
            canRead = canWrite = canCache = true;
        }

        protected string PhoenixPre
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return pp;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                pp = value;
            }
        }

        /// <summary>
        /// The G path of this accessor, e.g. "Axes.X" or "Channels[0]"; empty for the root.
        /// </summary>
        public string PhoenixPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The root contributes no segment, so its own PathItem never appears. Worked: root
                // → ""; a child with Path "Axes" → "Axes" (no leading dot because the parent is
                // empty); its child "X" → "Axes.X"; an index item with Path "[0]" under "Channels"
                // → "Channels[0]", appended without a dot.
                if (preAccessor == null)
                    return string.Empty;
                // Recursion rebuilds the parent's path on every read and nothing is cached here,
                // so a deep chain costs one call per level.
                var parent = preAccessor.PhoenixPath;
                if (coreItem.IsIndex)
                    return parent + coreItem.Path;
                return parent.Length == 0 ? coreItem.Path : parent + "." + coreItem.Path;
            }
        }

        /// <summary>
        /// The path with the G prefix, as the callers of Phoenix write it.
        /// </summary>
        public string PhoenixPath_Raw
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Computed once and kept in ppr, so a later change to PreAccessor does not alter
                // this value although PhoenixPath would change. Example: with PhoenixPath "Axes.X"
                // the result is Phoenix.Brief_Prefix_G followed by ".Axes.X"; at the root it ends
                // in a bare dot.
                return ppr ?? (ppr = Phoenix.Brief_Prefix_G + "." + PhoenixPath);
            }
        }

        public WeakReference WeakInstance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _weakInstance;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
                _weakInstance = value;
            }
        }

        public PathItem PathItem
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return coreItem;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
                coreItem = value;
            }
        }

        public Type InstanceType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return instanceType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
                instanceType = value;
            }
        }

        public Type MemberType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return DelcaredType;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [HandleProcessCorruptedStateExceptions]
        private Type GetMemberType()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Type GetDelclearedType()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool TryGetOwnerObject(out object ownerObj)
        {
            // The owner is whatever the parent accessor's parameterless GetValue returns; with no
            // parent, or when that returns null, ownerObj is null and the result is false.
            ownerObj = preAccessor?.GetValue();
            return ownerObj != null;
        }

        [Obsolete("已过期！请使用 AttrService.GetAttrs 替代。")]
        public Dictionary<string, object> Attrs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public virtual bool IsAlive
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        public bool CanCache
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public bool CanRead
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return canRead;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
                canRead = value;
            }
        }

        public bool CanWrite
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return canWrite;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
                canWrite = value;
            }
        }

        public bool DirtyObject
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// 父级访问器
        /// </summary>
        public MemberAccessor PreAccessor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return preAccessor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                preAccessor = value;
            }
        }


        [Obsolete]
        public List<MemberAccessor> RefAccessorList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
            }
        }
        
        #endregion 属性字段取值赋值

        #region 值的GET和SET

        /// <summary>
        /// Public entry point; routing through the virtual InnerGetMemberValue lets subclasses
        /// intercept reads while keeping this signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetMemberValue(out object value)
        {
            return InnerGetMemberValue(out value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual bool InnerGetMemberValue(out object value)
        {
            // Counted before the read, so failed reads are counted as well.
            _getCount_notrelyonlock_inlock++;
            return GetValue(out value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetMemberValue(object value)
        {
            return InnerSetMemberValue(value);
        }


        /// <summary>
        /// Writes pass true as the second argument of the two-argument SetValue overload; the
        /// abstract single-argument SetValue is not called directly on this path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual bool InnerSetMemberValue(object value)
        {
            return SetValue(value, true);
        }

        /// <summary>
        /// Uses static object.Equals: two nulls are equal, one null is not, otherwise
        /// oldV.Equals(newV) decides. Boxed values therefore compare by content: boxed 5 equals
        /// boxed 5, but int 5 and long 5 differ because their types differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ValueEquals(object oldV, object newV)
        {
            return Equals(oldV, newV);
        }

        /// <summary>
        /// Typed read for value types; with the base DirGetValMemberValue the nullable result is
        /// null whenever the read fails or the stored value is not exactly T.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetMemberValueT<T>(out T? value) where T : struct
        {
            return DirGetValMemberValue(out value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetMemberValueT<T>(T value) where T : struct
        {
            return DirSetValMemberValue(value);
        }
        #endregion 值的GET和SET

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected object ParseValue(object value)
        {
            // Null and values already of the declared type pass through unchanged. Enums are
            // parsed from the value's text, so "2" gives the member with value 2 and "Red" the
            // member named Red. Other types go through Convert.ChangeType to the underlying type
            // when the declared type is Nullable, e.g. "42" for int? becomes boxed 42. Unparsable
            // text or out-of-range numbers, such as long 300 into byte, throw from Enum.Parse or
            // Convert.ChangeType rather than returning false.
            var type = DelcaredType;
            if (value == null || type.IsInstanceOfType(value))
                return value;
            return type.IsEnum ? Enum.Parse(type, value.ToString()) : Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type);
        }

        protected Lazy<ReaderWriterLockSlim> AccessorLocker
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool NonAtomicType()
        {
            return true;
        }

        public bool IsSimpleType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Primitive covers types such as int, double, bool and char; string and decimal
                // are added explicitly because they are not primitive. A Nullable<int> or DateTime
                // member counts as not simple.
                var type = MemberType;
                return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool DirGetRefMemberValue<T>(out T value) where T : class
        {
            object v;
            var ok = InnerGetMemberValue(out v);
            // A failed cast leaves value null and the result false even though the read succeeded,
            // while a stored null counts as success. Example: member holds a string, T = object →
            // true with the string; T = List<int> → false with null.
            value = v as T;
            return ok && (v == null || value != null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool DirSetRefMemberValue<T>(T value) where T : class
        {
            // Calls the two-argument SetValue directly, so an override of InnerSetMemberValue does
            // not run for this write, unlike reads, which do go through InnerGetMemberValue.
            return SetValue(value, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool DirGetValMemberValue<T>(out T? value) where T : struct
        {
            object v;
            // Requires the boxed value to be exactly T: a member holding boxed long 5 read with T
            // = int yields null and false, and a stored null also reports false.
            value = InnerGetMemberValue(out v) && v is T ? (T?)v : null;
            return value.HasValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool DirSetValMemberValue<T>(T value) where T : struct
        {
            // Boxes the struct and writes it through the two-argument SetValue, bypassing
            // InnerSetMemberValue as DirSetRefMemberValue does.
            return SetValue(value, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UpdateTarget()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ReaderWriterLockSlim GetAccessorLock()
        {
            return null;
        }
    }
}
