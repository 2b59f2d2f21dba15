/*
 * Builder helpers that wrap a property, object, container or reference in a new PhoenixItem and
 * link it to the container's DockItem. Link adds the wrapper to the element of that dock item, so
 * the children land beside this container and not in its own SubItems, unless an AddIndexer
 * overload also records them there. The New* methods create an element, add it the same way and
 * return it for further building. DockItem has to be set beforehand, since Link reads the parent's
 * Type.
 */
using Bravevia.Phoenix.Extensions.PhoenixItem;

namespace Bravevia.Phoenix.Framework.Library
{
    public static class PhoenixContainerExtensions
    {
        /// <summary>
        /// Only builds and configures the property; nothing is linked until it is passed to
        /// AddProperty or AddIndexer.
        /// </summary>
        public static PhoenixProperty<T> NewProperty<T>(this PhoenixContainer desc, PhoenixPropertyOption option = null)
        {
            var pro = new PhoenixProperty<T>();
            pro.AddOption(option);
            return pro;
        }

        public static PhoenixProperty<T> NewProperty<T>(this PhoenixContainer desc, T defValue, PhoenixPropertyOption option = null)
        {
            var pro = new PhoenixProperty<T>(defValue);
            pro.AddOption(option);
            return pro;
        }

        public static void AddProperty(this PhoenixContainer desc, IPhoenixProperty property)
        {
            var item = new PhoenixItem(property);
            item.Link(desc.DockItem);
        }

        public static void AddSubObject(this PhoenixContainer desc, IPhoenixObject subObj)
        {
            var item = new PhoenixItem(subObj);
            item.Link(desc.DockItem);
        }

        public static PhoenixObject NewSubObject(this PhoenixContainer desc)
        {
            var sub = new PhoenixObject();
            desc.AddSubObject(sub);
            return sub;
        }

        public static void AddSubContainer(this PhoenixContainer desc, IPhoenixContainer sub)
        {
            var item = new PhoenixItem(sub);
            item.Link(desc.DockItem);
        }

        /// <summary>
        /// The sub-container returned here has no DockItem of its own, so adding to it through
        /// these helpers needs one assigned first.
        /// </summary>
        public static PhoenixContainer NewSubContainer(this PhoenixContainer desc)
        {
            var sub = new PhoenixContainer();
            desc.AddSubContainer(sub);
            return sub;
        }

        /// <summary>
        /// When the dock item's element is a PhoenixObject, Link refuses references and throws
        /// PhoenixCompileException.
        /// </summary>
        public static void AddSubReference(this PhoenixContainer container, IPhoenixReference reference)
        {
            var item = new PhoenixItem(reference);
            item.Link(container.DockItem);
        }

        public static PhoenixReference NewSubReference(this PhoenixContainer container, string refPath)
        {
            var refer = new PhoenixReference(refPath);
            container.AddSubReference(refer);
            return refer;
        }

        /// <summary>
        /// Each AddIndexer overload puts the same wrapper both under DockItem and into this
        /// container's list and key map.
        /// </summary>
        public static void AddIndexer(this PhoenixContainer desc, string key, IPhoenixProperty property)
        {
            var item = new PhoenixItem(property);
            item.Link(desc.DockItem);
            desc.AddIndexer(key, item);
        }

        public static void AddIndexer(this PhoenixContainer desc, string key, IPhoenixObject obj)
        {
            var item = new PhoenixItem(obj);
            item.Link(desc.DockItem);
            desc.AddIndexer(key, item);
        }

        public static void AddIndexer(this PhoenixContainer desc, string key, IPhoenixContainer container)
        {
            var item = new PhoenixItem(container);
            item.Link(desc.DockItem);
            desc.AddIndexer(key, item);
        }

        public static void AddIndexer(this PhoenixContainer desc, string key, IPhoenixReference reference)
        {
            var item = new PhoenixItem(reference);
            item.Link(desc.DockItem);
            desc.AddIndexer(key, item);
        }
    }
}
