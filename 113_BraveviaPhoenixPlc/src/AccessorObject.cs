/*
 * Wraps one Phoenix member path as an IAccessorObject. The constructor resolves the framework's
 * MemberAccessor once. It copies the accessor's type, path, read/write flags, weak instance and
 * path item, and sorts the accessor into a kind by its runtime class. Value reads and writes go
 * through the accessor, boxed as object. Parent is built through AccessorObjectFactory, so each
 * object links to the cached object for the path segment before it. That chain runs up to the
 * first segment whose pre-accessor is null or has no member type.
 */
using System;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.Plc
{
    class AccessorObject : IAccessorObject
    {
        protected readonly MemberAccessor accessor;

        public AccessorObject(string path)
        {
            accessor = Bravevia.Phoenix.Framework.Phoenix.GetAccessor(path);
            MemberType = accessor.MemberType;
            Path = accessor.PhoenixPath;
            CanRead = accessor.CanRead;
            CanWrite = accessor.CanWrite;
            WeakInstance = accessor.WeakInstance;
            PathItem = accessor.PathItem;
            IsProperty = accessor is PropertyAccessor;
            IsArray = accessor is ArrayAccessor;
            IsIndex = accessor is IndexAccessor;
            // Only index accessors can be value indexes; the short-circuit keeps the cast from
            // running on other kinds.
            IsValueIndex = IsIndex && (accessor as IndexAccessor).IsValueIndex;
            IsDynamicObject = accessor is DynamicObjectAccessor;
            IsExpandoObject = accessor is ExpandoObjectAccessor;

            //可能accessor为方法或索引寻址
            MemberAccessor preAccessor = accessor.PreAccessor;
            // A pre-accessor without a member type leaves Parent null, and MappingItem then throws
            // when it asks for a parent.
            if (preAccessor != null && preAccessor.MemberType != null)
            {
                Parent = AccessorObjectFactory.GetAccessorObject(preAccessor.PhoenixPath);
            }
        }

        public Type MemberType { get; private set; }

        public string Path { get; private set; }

        public bool CanRead { get; private set; }

        public bool CanWrite { get; private set; }

        public WeakReference WeakInstance { get; private set; }

        public PathItem PathItem { get; private set; }

        public bool IsProperty { get; private set; }

        public bool IsArray { get; private set; }

        public bool IsIndex { get; private set; }

        public bool IsValueIndex { get; private set; }

        public bool IsDynamicObject
        {
            get;
            private set;
        }

        public bool IsExpandoObject
        {
            get;
            private set;
        }

        public object Value
        {
            get
            {
                object v;
                accessor.DirGetRefMemberValue<object>(out v);
                return v;
            }
            set
            {
                accessor.DirSetRefMemberValue<object>(value);
            }
        }

        public IAccessorObject Parent { get; private set; }
    }
}
