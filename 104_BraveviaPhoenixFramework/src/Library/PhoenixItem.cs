/*
 * Wraps one tree element, a container, object, property, method or reference, and tags it with a
 * PhoenixItemType so callers can switch on the kind. Link attaches the item under a parent item by
 * adding it to the parent's element: appended to a container's list, or stored under a name in an
 * object's map. Parent, set by Link, lets Path climb to the root, and each segment's name comes
 * from where the item sits in its parent. Parents whose Type is Path are resolved through AsObject
 * before any of this.
 */
using System;
using Bravevia.Phoenix.Extensions.PhoenixItem;

namespace Bravevia.Phoenix.Framework.Library
{
    public partial class PhoenixItem : IPhoenixItem
    {
        public PhoenixItemType Type { get; private set; }

        /// <summary>
        /// The constructor assigns only the field matching Type; the other four stay null.
        /// </summary>
        private readonly IPhoenixObject Object;
        private readonly IPhoenixContainer Container;
        private readonly IPhoenixProperty Property;
        private readonly IPhoenixMethod Method;
        private readonly IPhoenixReference Reference;

        /// <summary>
        /// Any Type outside the five element kinds, including Path, falls to the default branch and
        /// throws.
        /// </summary>
        public IPhoenixItemElement Element
        {
            get
            {
                switch (Type)
                {
                    case PhoenixItemType.Container:
                        return Container;
                    case PhoenixItemType.Object:
                        return Object;
                    case PhoenixItemType.Property:
                        return Property;
                    case PhoenixItemType.Method:
                        return Method;
                    case PhoenixItemType.Reference:
                        return Reference;
                    default:
                        throw new Exception($"멕充몸젤齡잚謹.{Type}");
                }
            }
        }

        public T GetItem<T>()
        {
            var ele = Element;
            // A T that the stored element does not implement throws InvalidCastException here.
            return (T)ele;
        }

        public PhoenixItem(IPhoenixItemElement element)
        {
            // Case order decides the kind of an element implementing several interfaces: container
            // is tested first, then method, object, property and reference.
            switch (element)
            {
                case IPhoenixContainer container:
                    Type = PhoenixItemType.Container;
                    Container = container;
                    break;
                case IPhoenixMethod method:
                    Type = PhoenixItemType.Method;
                    Method = method;
                    break;
                case IPhoenixObject obj:
                    Type = PhoenixItemType.Object;
                    Object = obj;
                    break;
                case IPhoenixProperty property:
                    Type = PhoenixItemType.Property;
                    Property = property;
                    break;
                case IPhoenixReference reference:
                    Type = PhoenixItemType.Reference;
                    Reference = reference;
                    break;
                default:
                    throw new Exception($"Lua橄昑Element밗잿呵콘.{element.GetType()}");
            }
        }

        /// <summary>
        /// The cast makes each overload call the general constructor instead of itself.
        /// </summary>
        public PhoenixItem(IPhoenixObject obj) : this((IPhoenixItemElement)obj) { }
        public PhoenixItem(IPhoenixContainer container) : this((IPhoenixItemElement)container) { }
        public PhoenixItem(IPhoenixProperty property) : this((IPhoenixItemElement)property) { }
        public PhoenixItem(IPhoenixMethod method) : this((IPhoenixItemElement)method) { }
        public PhoenixItem(IPhoenixReference reference) : this((IPhoenixItemElement)reference){ }


        public void Link(IPhoenixItem parent)
        {
            // Parent is assigned before the switch, so it stays set even when the parent's element
            // is rejected.
            Parent = parent;
            switch (parent.Type == PhoenixItemType.Path ? parent.AsObject() : parent.Element)
            {
                case PhoenixContainer container:
                    // Appending makes the new item's index equal to the container's previous child
                    // count, which becomes its Path segment.
                    container.Add(this);
                    break;
                case PhoenixObject obj:
                    if (Type == PhoenixItemType.Reference)
                        throw new PhoenixCompileException("謡祕宮밑x；x +槨齡，눼쉔朞嶝잚謹槨啊critical。");

                    obj.Add(FildSubItemName(parent, this), this);
                    break;
                default:
                    throw new PhoenixCompileException($"criticaled.渴흙잚謹");
            }
        }

        public IPhoenixItem Parent { get; private set; }

        public string Path
        {
            get
            {
                // The root is addressed by its own Key, and every other item adds one "/name"
                // segment per level, for example "root/a/b"; a container child's name is its index.
                return Parent is null
                    ? (this.GetRoot() as PhoenixItem)?.Key
                    : $"{Parent.Path}/{FildSubItemName(Parent, this)}";
            }
        }


        /// <summary>
        /// An object parent names the child by its key, a container parent by its index.
        /// </summary>
        private static string FildSubItemName(IPhoenixItem parent, IPhoenixItem sub)
        {
            var p = parent.Type == PhoenixItemType.Path ? parent.AsObject() : parent.Element;
            if (!(p is IPhoenixObject) && !(p is IPhoenixContainer))
                throw new PhoenixInternalException($"{nameof(parent)}茄꽝鑒槨녑狼뵀暠밗磎，눼쉔숭덜돨咯，struct！");

            // At most one of key and index is set, so ?? takes whichever matched; the third child
            // of a container yields "2".
            if (parent.TryFindSubItem(sub, out string key, out int? index))
                return key ?? index.ToString();

            throw new PhoenixInternalException($"{sub.GetType().ToString()}941n{parent.GetType().ToString()}돕{nameof(parent)}。{(p.DockItem is null ? "꼇닸瞳root" : $"dock털뙤돨path槨{p.DockItem.Path}")}，껸鷺晦崍llock鷺。");
        }
    }
}
