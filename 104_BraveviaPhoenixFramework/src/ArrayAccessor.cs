/*
 * Reads and writes one element, at a fixed index, of the array that the parent accessor yields,
 * through delegates that take the array and the index; custom attributes come from the declared
 * type.
 */
using System;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// 数组元素访问器
    /// </summary>
    public partial class ArrayAccessor : MemberAccessor
    {
        private readonly int index;
        private readonly Func<object, int, object> _getter;
        private readonly Action<object, object, int> _setter;
        private Lazy<object[]> lazyAttrs;

        public virtual int Index
        {
            get
            {
                return index;
            }
        }

        public override object[] GetAttrs()
        {
            return lazyAttrs?.Value ?? GenAttrs();
        }

        protected object[] GenAttrs()
        {
            return DelcaredType?.GetCustomAttributes(true) ?? new object[0];
        }

        private void BuildDelegate()
        {
            // Until this runs, lazyAttrs is null, so GetAttrs rebuilds the attribute array on
            // every call.
            lazyAttrs = new Lazy<object[]>(GenAttrs);
        }

        protected override bool GetValue(out object value)
        {
            var owner = Parent?.GetValue() as Array;
            // Fails with a null value when the parent value is not an array, no getter exists, or
            // the index is outside 0..Length-1; for example, Length 3 with index 3 returns false.
            if (owner == null || _getter == null || index < 0 || index >= owner.Length)
            {
                value = null;
                return false;
            }
            value = _getter(owner, index);
            return true;
        }

        protected override bool SetValue(object value)
        {
            var owner = Parent?.GetValue() as Array;
            if (owner == null || _setter == null || index < 0 || index >= owner.Length)
            {
                return false;
            }
            _setter(owner, value, index);
            return true;
        }
    }
}
