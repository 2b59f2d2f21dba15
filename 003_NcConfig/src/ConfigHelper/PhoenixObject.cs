/*
 * Holds a named set of configuration items and keeps each child linked to the item its owner is
 * docked under. Setting DockItem links every existing child again, and Add links each new child to
 * the current dock. The extension methods wrap properties, sub-objects, containers and references
 * in PhoenixItem before adding them. GetAllItems walks objects and containers recursively and
 * returns their property leaves as one flat list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NcConfig.ConfigHelper
{
    public class PhoenixObject : IPhoenixObject, IPhoenixItemElement
    {
        /// <summary>
        /// Keyed by child name; Dictionary.Add makes a repeated name throw ArgumentException.
        /// </summary>
        private readonly Dictionary<string, IPhoenixItem> items = new Dictionary<string, IPhoenixItem>();
        private IPhoenixItem __DockItem;
        public IPhoenixItem DockItem
        {
            get
            {
                return __DockItem;
            }
            set
            {
                Dock(value);
            }
        }

        public IReadOnlyDictionary<string, IPhoenixItem> SubItems => this.items;

        public PhoenixObject()
        {            
        }

        /// <summary>
        /// Children added later are linked inside Add, so both paths leave every child pointing at
        /// the same dock.
        /// </summary>
        private void Dock(IPhoenixItem dock)
        {
            __DockItem = dock;
            foreach (var item in this.SubItems)
            {
                item.Value.Link(dock);
            }
        }

        #region MyRegion
        public void Add(string name, IPhoenixItem item)
        {
            // Property items must hold a value type or a string: PhoenixProperty<int> and
            // PhoenixProperty<string> are accepted, and a property of a list type throws.
            if (item.Type == PhoenixItemType.PCE_Property)
            {
                var property = item.GetItem<IPhoenixProperty>();
                if (property!=null && property.Type.IsValueType == false && property.Type != typeof(string))
                {
                    throw new ArgumentException("Unsupport property type " + property.Type.FullName + " for " + name);
                }
            }

            item.Link(this.__DockItem);
            this.items.Add(name, item);
        }


        #endregion
    }

    public static class PhoenixObjectExtensions
    {
        /// <summary>
        /// Returns the property itself rather than its wrapper, so the caller can configure it, as
        /// Generic_Class does with Save and Load.
        /// </summary>
        public static PhoenixProperty<T> NewProperty<T>(this PhoenixObject desc, string name, PhoenixPropertyOption option=null)
        {
            var property = new PhoenixProperty<T>(option);
            var desAdapter = new PhoenixItem(property);
            desc.Add(name, desAdapter);
            return property;
        }

        public static PhoenixProperty<T> NewProperty<T>(this PhoenixObject desc, string name, T defValue, PhoenixPropertyOption option = null)
        {
            var property = new PhoenixProperty<T>(defValue, option);
            var desAdapter = new PhoenixItem(property);
            desc.Add(name, desAdapter);
            return property;
        }

        public static void AddProperty(this PhoenixObject desc, string name, IPhoenixProperty property)
        {
            var desAdapter = new PhoenixItem(property);
            desc.Add(name, desAdapter);
        }

        public static PhoenixObject NewSubObject(this PhoenixObject desc, string name)
        {
            var subObject = new PhoenixObject();
            var descAdapter = new PhoenixItem(subObject);
            desc.Add(name, descAdapter);
            return subObject;
        }

        public static void AddSubObject(this PhoenixObject desc, string name, IPhoenixObject subObj)
        {
            var descAdapter = new PhoenixItem(subObj);
            desc.Add(name, descAdapter);
        }

        public static PhoenixContainer NewSubContainer(this PhoenixObject desc, string name)
        {
            var subContainer = new PhoenixContainer();
            var descAdapter = new PhoenixItem(subContainer);
            desc.Add(name, descAdapter);
            return subContainer;
        }

        public static void AddSubContainer(this PhoenixObject desc, string name, IPhoenixContainer sub)
        {
            var descAdapter = new PhoenixItem(sub);
            desc.Add(name, descAdapter);
        }

        public static void AddSubReference(this PhoenixObject desc, string key, IPhoenixReference reference)
        {
            desc.Add(key, new PhoenixItem(reference));
        }
        public static PhoenixReference NewSubReference(this PhoenixObject desc, string key, string refPath)
        {
            var reference = new PhoenixReference(refPath);
            var adapter = new PhoenixItem(reference);
            desc.Add(key, adapter);
            return reference;
        }
    }

    public static class PhoenixObjectHelper
    {
        public static IEnumerable<IPhoenixItem> GetAllItems(this IPhoenixObject phoenixObject)
        {
            return phoenixObject.SubItems.Values.SelectMany(item => item.GetAllItems());
        }

        public static IEnumerable<IPhoenixItem> GetAllItems(this IPhoenixContainer container)
        {
            // Union removes repeated items, so an item reachable both by position and through the
            // indexer appears once.
            return container.SubItems.SelectMany(item => item.GetAllItems()).Union(container.Indexer.Values.SelectMany(item => item.GetAllItems()));
        }

        /// <summary>
        /// Objects and containers are walked recursively, a property yields itself, and every other
        /// item type, such as a reference, yields nothing.
        /// </summary>
        public static IEnumerable<IPhoenixItem> GetAllItems(this IPhoenixItem phoenixItem)
        {
            switch (phoenixItem.Type)
            {
                case PhoenixItemType.PCE_Object:
                    return phoenixItem.GetItem<IPhoenixObject>().GetAllItems();
                case PhoenixItemType.PCE_Container:
                    return phoenixItem.GetItem<IPhoenixContainer>().GetAllItems();
                case PhoenixItemType.PCE_Property:
                    return new List<IPhoenixItem>() { phoenixItem };
                default:
                    return new List<IPhoenixItem>();
            }
        }
    }


}
