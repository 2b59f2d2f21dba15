/*
 * Navigation helpers for the item tree: GetRoot follows Parent links upward, and TryFindSubItem
 * recovers the name under which a child sits, which PhoenixItem uses to build Path segments.
 */
using Bravevia.Phoenix.Extensions.PhoenixItem;

namespace Bravevia.Phoenix.Framework.Library
{
    public static class PhoenixItemExtensions
    {
        public static IPhoenixItem GetRoot(this IPhoenixItem item)
        {
            var tmp = item;
            // An item without a parent is its own root.
            while (tmp.Parent != null)
                tmp = tmp.Parent;
            return tmp;
        }

        /// <summary>
        /// Matches by reference, not by equality, in the parent's element: an object parent gives
        /// the key, a container parent the index.
        /// </summary>
        public static bool TryFindSubItem(this IPhoenixItem parent, IPhoenixItem sub, out string key, out int? index)
        {
            key = null;
            index = null;
            // A parent of Type Path is resolved through AsObject, as in PhoenixItem.Link.
            switch (parent.Type == PhoenixItemType.Path ? parent.AsObject() : parent.Element)
            {
                case IPhoenixObject item:
                    foreach (var pair in item.SubItems)
                    {
                        if (ReferenceEquals(pair.Value, sub))
                        {
                            key = pair.Key;
                            return true;
                        }
                    }

                    break;
                case IPhoenixContainer container:
                    for (int i = 0; i < container.SubItems.Count; i++)
                    {
                        if (ReferenceEquals(container.SubItems[i], sub))
                        {
                            index = i;
                            return true;
                        }
                    }

                    break;
            }
            // Returns false, leaving both outputs null, when the element is neither an object nor
            // a container or the child is not found.
            return false;
        }
    }
}
