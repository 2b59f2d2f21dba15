/*
 * Each New* method constructs a fresh child, passes it to the matching Add* method and returns it
 * so the caller can configure it further. Each Add* method wraps the child in a new PhoenixItem
 * before storing it on the owning object. Only properties get a back-link: AddProperty sets the
 * property's DockItem to the owning object after storing it.
 */
using Bravevia.Phoenix.Extensions.PhoenixItem;
using System.Runtime.CompilerServices;

namespace Bravevia.Phoenix.Framework.Library
{
    /// <summary>
    /// Factory helpers that create or attach children under a name in SubItems; a name already in
    /// use throws (PhoenixObject.Add).
    /// </summary>
    public static class PhoenixObjectExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PhoenixProperty<T> NewProperty<T>(this PhoenixObject desc, string name,
          PhoenixPropertyOption option = null)
        {
            // Passes option through unchanged. A null option makes the property create its own,
            // and a supplied one has its CheckStr overwritten for T.
            PhoenixProperty<T> property = new PhoenixProperty<T>(option);
            desc.AddProperty(name, property);
            return property;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PhoenixProperty<T> NewProperty<T>(this PhoenixObject desc, string name, T defValue,
            PhoenixPropertyOption option = null)
        {
            PhoenixProperty<T> property = new PhoenixProperty<T>(defValue, option);
            desc.AddProperty(name, property);
            return property;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddProperty(this PhoenixObject desc, string name, IPhoenixProperty property)
        {
            // Storing happens before the back-link, so if Add throws the property is left with no
            // DockItem. DockItem receives the owning object, not the PhoenixItem wrapper.
            desc.Add(name, new PhoenixItem(property));
            property.DockItem = desc;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PhoenixObject NewSubObject(this PhoenixObject desc, string name)
        {
            PhoenixObject subDesc = new PhoenixObject();
            desc.AddSubObject(name, subDesc);
            return subDesc;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddSubObject(this PhoenixObject desc, string name, IPhoenixObject subObj)
        {
            desc.Add(name, new PhoenixItem(subObj));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PhoenixContainer NewSubContainer(this PhoenixObject desc, string name)
        {
            PhoenixContainer containerItem = new PhoenixContainer();
            desc.AddSubContainer(name, containerItem);
            return containerItem;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddSubContainer(this PhoenixObject desc, string name, IPhoenixContainer sub)
        {
            desc.Add(name, new PhoenixItem(sub));
        }
        /// <summary>
        /// Unlike AddProperty, this does not assign the reference's DockItem, so reading it before
        /// a caller sets it trips the debug assertion in PhoenixReference.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddSubReference(this PhoenixObject desc, string key, IPhoenixReference reference)
        {
            desc.Add(key, new PhoenixItem(reference));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PhoenixReference NewSubReference(this PhoenixObject desc, string key, string refPath)
        {
            PhoenixReference reference = new PhoenixReference(refPath);
            desc.AddSubReference(key, reference);
            return reference;
        }
    }
}
