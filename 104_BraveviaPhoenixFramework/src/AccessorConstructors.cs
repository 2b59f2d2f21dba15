/*
 * Constructors for array, indexer, expando and dynamic-object accessors, each handing owner and
 * path item to its base; the array and indexer kinds set their lookup state before BuildDelegate
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Bravevia.Phoenix.Framework
{
    // The constructors of the accessor kinds that MemberAccessor.Child creates.

    public partial class ArrayAccessor
    {
        internal ArrayAccessor(object owner, PathItem item) : base(owner, item, null)
        {
            // Unboxing cast: item.Key must hold a boxed int, or this throws InvalidCastException.
            index = (int)item.Key;
            // Going through System.Array serves any element type of a one-dimensional array.
            _getter = (array, i) => ((Array)array).GetValue(i);
            _setter = (array, value, i) => ((Array)array).SetValue(value, i);
            BuildDelegate();
        }

        protected override Type GetDelclearedType()
        {
            // Read from the parent's current value, so null while parent or value is null.
            return Parent?.GetValue()?.GetType().GetElementType();
        }
    }

    public partial class IndexAccessor
    {
        internal IndexAccessor(object owner, PathItem item, PropertyInfo indexer) : base(owner, item, null)
        {
            PI = indexer;
            _indexKey = item.Key;
            FormatIndex();
            BuildDelegate();
        }
    }

    public partial class ExpandoObjectAccessor
    {
        internal ExpandoObjectAccessor(object owner, PathItem item, IDictionary<string, object> items) : base(owner, item, null)
        {
            this.items = items;
        }
    }

    public partial class DynamicObjectAccessor
    {
        internal DynamicObjectAccessor(object owner, PathItem item) : base(owner, item, null)
        {
        }
    }
}
