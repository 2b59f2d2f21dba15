/*
 * Reads and writes the children of IPhoenixObject and IPhoenixContainer values by name or index,
 * giving null or false instead of throwing when a child is absent. Objects look names up in
 * SubItems, while containers look names up in Indexer and indexes in their SubItems list. Every
 * read goes through ValueOf, which turns a property child into its getter's result and a Path
 * child into its own object. Every write goes through SetValue, which succeeds only for a property
 * child that has a setter and whose check, if any, accepts the value.
 */
using System.Collections.Generic;
using Bravevia.Phoenix.Extensions.PhoenixItem;

namespace Bravevia.Phoenix.Framework.Library
{
    /// <summary>
    /// Values of the children of objects and containers: a property child gives its value, any
    /// other child its element.
    /// </summary>
    public static class PhoenixItemAccess
    {
        public static IPhoenixObject AsObject(this IPhoenixItem item)
        {
            // A Path node keeps its children in its own object rather than in Element, so it is
            // reached through PathObject; a Path item that is not a PhoenixItem gives null.
            if (item.Type == PhoenixItemType.Path)
                return (item as PhoenixItem)?.PathObject;
            return item.Type == PhoenixItemType.Object ? item.GetItem<IPhoenixObject>() : null;
        }

        public static object GetItem(this IPhoenixObject obj, string name)
        {
            object value;
            return obj.TryGetItem(name, out value) ? value : null;
        }

        public static bool TryGetItem(this IPhoenixObject obj, string name, out object value)
        {
            IPhoenixItem item;
            value = obj.SubItems.TryGetValue(name, out item) ? ValueOf(item) : null;
            // True whenever the name exists, even when the value read is null, so callers can tell
            // a null value from a missing child.
            return item != null;
        }

        public static bool TrySetItem(this IPhoenixObject obj, string name, object value)
        {
            IPhoenixItem item;
            return obj.SubItems.TryGetValue(name, out item) && SetValue(item, value);
        }

        public static object GetItem(this IPhoenixContainer container, int index)
        {
            // An out-of-range index, negative ones included, gives null instead of throwing.
            return index >= 0 && index < container.SubItems.Count ? ValueOf(container.SubItems[index]) : null;
        }

        public static object GetItem(this IPhoenixContainer container, string name)
        {
            object value;
            return container.TryGetItem(name, out value) ? value : null;
        }

        public static bool TryGetItem(this IPhoenixContainer container, string name, out object value)
        {
            IPhoenixItem item;
            value = container.Indexer.TryGetValue(name, out item) ? ValueOf(item) : null;
            return item != null;
        }

        public static bool TrySetItem(this IPhoenixContainer container, int index, object value)
        {
            return index >= 0 && index < container.SubItems.Count && SetValue(container.SubItems[index], value);
        }

        public static bool TrySetItem(this IPhoenixContainer container, string name, object value)
        {
            IPhoenixItem item;
            return container.Indexer.TryGetValue(name, out item) && SetValue(item, value);
        }

        private static object ValueOf(IPhoenixItem item)
        {
            var element = item.Type == PhoenixItemType.Path ? item.AsObject() : item.Element;
            // A property with no getter reads as null.
            return element is IPhoenixProperty property ? property.GetFunc?.Invoke() : element;
        }

        private static bool SetValue(IPhoenixItem item, object value)
        {
            if (item.Type != PhoenixItemType.Property)
                return false;
            var property = item.GetItem<IPhoenixProperty>();
            // A missing setter or a rejected check gives false and leaves the property unchanged.
            if (property.SetAction == null || (property.Check != null && !property.Check(value)))
                return false;
            property.SetAction(value);
            return true;
        }
    }
}
