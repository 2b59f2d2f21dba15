/*
 * Holds named child items in a dictionary and, like PhoenixContainer, attaches itself under a
 * parent when DockItem is assigned.
 */
using System.Collections.Generic;
using Bravevia.Phoenix.Extensions.PhoenixItem;

namespace Bravevia.Phoenix.Framework.Library
{
    public class PhoenixObject : IPhoenixObject, IPhoenixItemElement
    {
        private IPhoenixItem __DockItem;
        public IPhoenixItem DockItem
        {
            get { return __DockItem; }
            set
            {
                Dock(value);
                __DockItem = value;
            }
        }

        private void Dock(IPhoenixItem dock)
        {
            var item = new PhoenixItem(this);
            item.Link(dock);
        }

        private readonly Dictionary<string, IPhoenixItem> items;

        public IReadOnlyDictionary<string, IPhoenixItem> SubItems => items;

        public PhoenixObject()
        {
            items = new Dictionary<string, IPhoenixItem>();
        }

        public void Add(string name, IPhoenixItem item)
        {
            // Keys use the default ordinal comparer, so a repeated name throws ArgumentException
            // and names differing only in case are separate entries.
            items.Add(name, item);
        }
    }
}
