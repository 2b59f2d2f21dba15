/*
 * Holds a container element's children in two collections, a positional list and a string-keyed
 * indexer, and keeps each child's Parent pointing at the item the container is docked to.
 */
using System.Collections.Generic;

namespace NcConfig.ConfigHelper
{
    public class PhoenixContainer : IPhoenixContainer
    {
        private IPhoenixItem __DockItem;
        private readonly List<IPhoenixItem> pitems = new List<IPhoenixItem>();
        private readonly Dictionary<string, IPhoenixItem> indexer = new Dictionary<string, IPhoenixItem>();

        public IPhoenixItem DockItem
        {
            get => __DockItem;
            set => Dock(value);
        }

        /// <summary>
        /// Setting DockItem re-links every child already added, so children get the right parent
        /// whether they are added before or after docking.
        /// </summary>
        private void Dock(IPhoenixItem dock)
        {
            __DockItem = dock;
            foreach (var item in SubItems)
            {
                item.Link(dock);
            }
            foreach (var item in indexer)
            {
                item.Value.Link(dock);
            }
        }

        public IReadOnlyList<IPhoenixItem> SubItems => pitems;
        public IReadOnlyDictionary<string, IPhoenixItem> Indexer => indexer;

        public void Add(IPhoenixItem item)
        {
            pitems.Add(item);
            // Before docking __DockItem is null, so the child is linked to null until Dock runs.
            item.Link(__DockItem);
        }

        public void AddIndexer(string key, IPhoenixItem item)
        {
            // Dictionary.Add throws on a duplicate key.
            indexer.Add(key, item);
            item.Link(__DockItem);
        }
    }
}
