/*
 * Wraps exactly one configuration element (object, container, property, method or reference) as a
 * tree node, records its kind in Type, and docks the element back to the wrapper so a container
 * can link its children to it. Element and GetItem return the wrapped element according to Type.
 * Parent is set only through Link. Path is recomputed on every read by asking the parent which key
 * or position holds this node, recursing up to the parentless root, whose path is "#".
 */
using System;

namespace NcConfig.ConfigHelper
{
    public class PhoenixItem : IPhoenixItem
    {
        /// <summary>
        /// Only the field matching Type is set; the others stay null.
        /// </summary>
        readonly IPhoenixObject Object;
        readonly IPhoenixContainer Container;
        readonly IPhoenixProperty Property;
        readonly IPhoenixMethod Method;
        readonly IPhoenixReference Reference;
        public PhoenixItemType Type { get; private set; }
        public IPhoenixItemElement Element
        {
            get
            {
                switch (Type)
                {
                    case PhoenixItemType.PCE_Property:
                        return Property;
                    case PhoenixItemType.PCE_Container:
                        return Container;
                    case PhoenixItemType.PCE_Method:
                        return Method;
                    case PhoenixItemType.PCE_Object:
                        return Object;
                    case PhoenixItemType.PCE_Reference:
                        return Reference;
                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// GetItem&lt;T&gt; casts the element chosen by Type, so GetItem&lt;object&gt; works for
        /// every kind, while asking for an interface the element does not implement throws
        /// InvalidCastException; callers check Type first.
        /// </summary>
        public T GetItem<T>()
        {
            switch (Type)
            {
                case PhoenixItemType.PCE_Property:
                    return (T)(object)Property;
                case PhoenixItemType.PCE_Container:
                    return (T)(object)Container;
                case PhoenixItemType.PCE_Method:
                    return (T)(object)Method;
                case PhoenixItemType.PCE_Object:
                    return (T)(object)Object;
                case PhoenixItemType.PCE_Reference:
                    return (T)(object)Reference;
                default:
                    throw new NotImplementedException(typeof(T).ToString());
            }
        }

        public PhoenixItem(IPhoenixItemElement element)
        {
            // The interface tests run in this order, so an element implementing several of them is
            // wrapped as the first match: object, then property, container, reference and method.
            if (element is IPhoenixObject obj)
            {
                Type = PhoenixItemType.PCE_Object;
                // Setting DockItem lets the element link itself, or in a container's case its
                // children, to this wrapper.
                obj.DockItem = this;
                Object = obj;
            }
            else if (element is IPhoenixProperty property)
            {
                Type = PhoenixItemType.PCE_Property;
                property.DockItem = this;
                Property = property;
            }
            else if (element is IPhoenixContainer container)
            {
                Type = PhoenixItemType.PCE_Container;
                container.DockItem = this;
                Container = container;
            }
            else if (element is IPhoenixReference reference)
            {
                Type = PhoenixItemType.PCE_Reference;
                reference.DockItem = this;
                Reference = reference;
            }
            else if (element is IPhoenixMethod method)
            {
                Type = PhoenixItemType.PCE_Method;
                method.DockItem = this;
                Method = method;
            }
            else
            {
                // An element of none of the five kinds cannot be wrapped.
                throw new InvalidCastException();
            }
        }
        /// <summary>
        /// The typed overloads skip the interface tests and fix Type directly.
        /// </summary>
        public PhoenixItem(IPhoenixObject obj)
        {
            Type = PhoenixItemType.PCE_Object;
            obj.DockItem = this;
            Object = obj;
        }
        public PhoenixItem(IPhoenixContainer container)
        {
            Type = PhoenixItemType.PCE_Container;
            container.DockItem = this;
            Container = container;
        }
        public PhoenixItem(IPhoenixProperty property)
        {
            Type = PhoenixItemType.PCE_Property;
            property.DockItem = this;
            Property = property;
        }
        public PhoenixItem(IPhoenixMethod method)
        {
            Type = PhoenixItemType.PCE_Method;
            method.DockItem = this;
            Method = method;
        }
        public PhoenixItem(IPhoenixReference reference)
        {
            Type = PhoenixItemType.PCE_Reference;
            reference.DockItem = this;
            Reference = reference;
        }

        /// <summary>
        /// Link only records the parent and does not add this item to the parent's children; if the
        /// parent does not hold the item, Path becomes an empty string.
        /// </summary>
        public void Link(IPhoenixItem parent)
        {
            Parent = parent;
        }

        public IPhoenixItem Parent { get; private set; }

        public string Path
        {
            get
            {
                // The parentless root is named "#", the start of every path.
                if (Parent==null)
                {
                    return "#";
                }
                return FildSubItemName(Parent, this);
            }
        }

        /// <summary>
        /// 查询节点路径
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="sub"></param>
        /// <returns></returns>
        private static string FildSubItemName(IPhoenixItem parent, IPhoenixItem sub)
        {
            string rst = string.Empty;
            // Examples: member "Axis" of the root gives "#Axis" with no dot, member "Speed" of
            // "#Axis" gives "#Axis.Speed", the third positional child of "#Axis" gives "#Axis[2]",
            // and keyed entry "k" gives "#Axis.k".
            switch (parent.Type)
            {
                case PhoenixItemType.PCE_Object:
                    foreach (var item in parent.GetItem<IPhoenixObject>().SubItems)
                    {
                        // Children are matched by reference, not by equality, and parent.Path is
                        // itself recomputed, so each Path read walks every ancestor and scans its
                        // children.
                        if (ReferenceEquals(item.Value, sub))
                        {
                            rst = item.Key;

                            if (parent.Path == "#")
                            {
                                rst = parent.Path + rst;
                            }
                            else
                            {
                                rst = parent.Path + "." + rst;
                            }
                            break;
                        }
                    }
                    break;
                case PhoenixItemType.PCE_Container:
                    var container = parent.GetItem<IPhoenixContainer>();
                    for (int i = 0; i < container.SubItems.Count; i++)
                    {
                        if (ReferenceEquals(container.SubItems[i], sub))
                        {
                            rst = string.Format("{0}[{1}]", parent.Path, i);
                            break;
                        }
                    }

                    // Keyed entries are searched only when the item is not a positional child, so
                    // an item held in both collections gets the bracket form.
                    if (rst == string.Empty)
                    {
                        foreach (var item in container.Indexer)
                        {
                            if (ReferenceEquals(item.Value, sub))
                            {
                                rst = item.Key;

                                if (parent.Path == "#")
                                {
                                    rst = parent.Path + rst;
                                }
                                else
                                {
                                    rst = parent.Path + "." + rst;
                                }

                                break;
                            }
                        }
                    }

                    break;
                // A parent of any other kind, such as a property or reference, makes reading Path
                // throw.
                default:
                    throw new NotImplementedException(parent.Type.ToString());
            }
            return rst;
        }
    }
}
