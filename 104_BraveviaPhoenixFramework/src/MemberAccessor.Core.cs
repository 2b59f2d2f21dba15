using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// The chain part of MemberAccessor: each accessor reads its member from the live value of its
    /// parent, so a cached chain follows the objects that are in G at the time of the access.
    /// </summary>
    public abstract partial class MemberAccessor
    {
        /// <summary>
        /// Name of the member (or the index text) this accessor reaches.
        /// </summary>
        protected MemberAccessor() : this(null, new PathItem(string.Empty), null)
        {
        }

        public string Name => coreItem.IsIndex ? coreItem.KeyString : coreItem.Path;

        public MemberAccessor Parent => preAccessor;

        /// <summary>
        /// The type a written value must have; object when the member takes any value.
        /// </summary>
        public Type DelcaredType => GetDelclearedType() ?? typeof(object);

        public object Value => GetValue();

        /// <summary>
        /// The current value, or null when the member cannot be read now.
        /// </summary>
        public object GetValue()
        {
            object value;
            return GetValue(out value) ? value : null;
        }

        /// <summary>
        /// Writes value, converted to the member's type; with notify the change is reported
        /// through Phoenix.ValueChanged.
        /// </summary>
        public bool SetValue(object value, bool notify)
        {
            value = ParseValue(value);
            var old = notify ? GetValue() : null;
            if (!SetValue(value))
                return false;
            _setCount_notrelyonlock_inlock++;
            if (notify && !Equals(old, value))
                Phoenix.RaiseValueChanged(PhoenixPath, PhoenixPath_Raw, old, value);
            return true;
        }

        /// <summary>
        /// Like SetValue with notify, but a failing setter gives false instead of throwing.
        /// </summary>
        public bool TrySetValue(object value)
        {
            try
            {
                return SetValue(value, true);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The accessor of one more step below this one. A segment such as "Channels[0]" gives
        /// the chain Channels, [0]; "." is this accessor itself. Null when the step does not
        /// exist on the current value.
        /// </summary>
        public MemberAccessor Child(PathItem item)
        {
            if (item.Path == ".")
                return this;
            var steps = PathItem.Parse(item.Path);
            if (steps.Count != 1 || steps[0].IsIndex != item.IsIndex)
            {
                MemberAccessor current = this;
                foreach (var step in steps)
                {
                    current = current?.Child(step);
                }
                return current;
            }
            var owner = GetValue();
            if (owner == null)
                return null;
            var child = CreateChild(owner, item);
            if (child != null)
                child.preAccessor = this;
            return child;
        }

        private MemberAccessor CreateChild(object owner, PathItem item)
        {
            if (item.IsIndex)
            {
                if (owner is Array)
                    return item.Key is int ? new ArrayAccessor(owner, item) : null;
                var indexer = owner.GetType().GetProperties()
                    .FirstOrDefault(p => p.GetIndexParameters().Length == 1 && p.Name == "Item"
                        && (item.Key is int || p.GetIndexParameters()[0].ParameterType != typeof(int)));
                return indexer == null ? null : new IndexAccessor(owner, item, indexer);
            }
            if (owner is IDictionary<string, object> dict)
                return new ExpandoObjectAccessor(owner, item, dict);
            var property = owner.GetType().GetProperty(item.KeyString, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
            var field = property == null ? owner.GetType().GetField(item.KeyString, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static) : null;
            if (property != null || field != null)
                return new PropertyAccessor(owner, item, property, field);
            if (owner is DynamicObject)
                return new DynamicObjectAccessor(owner, item);
            return null;
        }
    }

    /// <summary>
    /// The root of every G path: its value is the G object container.
    /// </summary>
    public sealed class DynamicGlobalAccessor : MemberAccessor
    {
        public static readonly DynamicGlobalAccessor Instance = new DynamicGlobalAccessor();

        private DynamicGlobalAccessor() : base(null, new PathItem("container"), null)
        {
        }

        protected override bool GetValue(out object value)
        {
            value = G.objectContainer;
            return true;
        }

        protected override bool SetValue(object value)
        {
            return false;
        }
    }

    /// <summary>
    /// 属性/字段成员访问器
    /// </summary>
    public class PropertyAccessor : MemberAccessor
    {
        internal PropertyAccessor(object owner, PathItem item, PropertyInfo property, FieldInfo field)
            : base(owner, item, null)
        {
            PI = property;
            FI = field;
        }

        public PropertyInfo PI { get; }

        public FieldInfo FI { get; }

        public override object[] GetAttrs()
        {
            return (PI as MemberInfo ?? FI).GetCustomAttributes(true);
        }

        protected override Type GetDelclearedType()
        {
            return PI?.PropertyType ?? FI.FieldType;
        }

        private object Owner => IsStatic ? null : Parent?.GetValue();

        protected override bool GetValue(out object value)
        {
            value = null;
            var owner = Owner;
            if (owner == null && !IsStatic)
                return false;
            if (PI != null)
            {
                if (!PI.CanRead)
                    return false;
                value = PI.GetValue(owner, null);
                return true;
            }
            value = FI.GetValue(owner);
            return true;
        }

        protected override bool SetValue(object value)
        {
            var owner = Owner;
            if (owner == null && !IsStatic)
                return false;
            if (PI != null)
            {
                if (!PI.CanWrite)
                    return false;
                PI.SetValue(owner, value, null);
                return true;
            }
            FI.SetValue(owner, value);
            return true;
        }

        private bool IsStatic => (PI?.GetGetMethod() ?? PI?.GetSetMethod())?.IsStatic == true || FI?.IsStatic == true;
    }
}
