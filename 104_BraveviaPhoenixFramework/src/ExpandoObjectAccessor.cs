/*
 * Reads and writes the entry keyed by Name in the items dictionary without consulting the parent
 * accessor; a null dictionary fails both ways.
 */
using System.Collections.Generic;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// 可扩展对象成员访问器
    /// </summary>
    public partial class ExpandoObjectAccessor : MemberAccessor
    {
        private readonly IDictionary<string, object> items;

        protected override bool GetValue(out object value)
        {
            if (items == null)
            {
                value = null;
                return false;
            }
            // A missing key returns false; setting adds the entry or overwrites it.
            return items.TryGetValue(Name, out value);
        }

        protected override bool SetValue(object value)
        {
            if (items == null)
            {
                return false;
            }
            items[Name] = value;
            return true;
        }
    }
}
