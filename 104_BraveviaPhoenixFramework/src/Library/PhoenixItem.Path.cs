using Bravevia.Phoenix.Extensions.PhoenixItem;

namespace Bravevia.Phoenix.Framework.Library
{
    /// <summary>
    /// A named path node (such as the root of G) that holds its children in its own object.
    /// </summary>
    public partial class PhoenixItem
    {
        public PhoenixItem(string key, PhoenixItemType type)
        {
            Key = key;
            Type = type;
            if (type == PhoenixItemType.Path)
                Object = new PhoenixObject();
        }

        /// <summary>
        /// The name of a path node; null for an item made from an element.
        /// </summary>
        public string Key { get; }

        internal IPhoenixObject PathObject => Object;
    }

    public class PhoenixCompileException : System.Exception
    {
        public PhoenixCompileException(string message) : base(message)
        {
        }
    }

    public class PhoenixInternalException : System.Exception
    {
        public PhoenixInternalException(string message) : base(message)
        {
        }
    }
}
