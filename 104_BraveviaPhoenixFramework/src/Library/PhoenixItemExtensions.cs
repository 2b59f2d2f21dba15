using Bravevia.Phoenix.Extensions.PhoenixItem;

namespace Bravevia.Phoenix.Framework.Library
{
    public static class PhoenixItemExtensions
    {
        /// <summary>
        /// Follows Parent links up to the top, so a cycle in the parent chain would loop forever.
        /// </summary>
        public static IPhoenixItem GetRoot(this IPhoenixItem item)
        {
            var tmp = item;
            while (tmp.Parent != null)
                tmp = tmp.Parent;
            return tmp;
        }

        /// <summary>
        /// Matches by reference, not by equality, and finds a key only for object parents; index is
        /// never set here.
        /// </summary>
        public static bool TryFindSubItem(this IPhoenixItem parent, IPhoenixItem sub, out string key, out int? index)
        {
            key = null;
            index = null;
            switch (parent)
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
            }
            return false;
        }
    }
}
