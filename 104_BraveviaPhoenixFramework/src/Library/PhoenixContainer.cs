/*
 * Keeps an ordered list of child items and a string-keyed map over the ones added by key, and
 * attaches itself under a parent item when DockItem is assigned.
 */
using System.Collections.Generic;
using Bravevia.Phoenix.Extensions.PhoenixItem;

namespace Bravevia.Phoenix.Framework.Library
{
    public class PhoenixContainer : IPhoenixContainer, IPhoenixItemElement
    {
        private IPhoenixItem __DockItem;
        /// <summary>
        /// Assigning first wraps this container in a new PhoenixItem linked under the given item,
        /// and only then stores that item; each assignment links another wrapper.
        /// </summary>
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

        private readonly List<IPhoenixItem> pitems;

        public IReadOnlyList<IPhoenixItem> SubItems => pitems;


        private readonly Dictionary<string, IPhoenixItem> indexer;

        public IReadOnlyDictionary<string, IPhoenixItem> Indexer => indexer;

        public PhoenixContainer()
        {
            pitems = new List<IPhoenixItem>();
            indexer = new Dictionary<string, IPhoenixItem>();
        }

        public void Add(IPhoenixItem item)
        {
            pitems.Add(item);
        }

        /// <summary>
        /// The item goes into SubItems before the key map, so a duplicate key throws after the list
        /// already holds it.
        /// </summary>
        public void AddIndexer(string key, IPhoenixItem item)
        {
            Add(item);
            indexer.Add(key, item);
        }
    }

}
