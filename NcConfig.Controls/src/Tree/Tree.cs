using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NcConfig.Controls.Tree
{
    /// <summary>
    /// A node of a Tree: named fields (ID, ParentID, the tree's ValueField as label, its IconField...), the data it
    /// stands for and its child nodes. It is the node's own tree view item.
    /// </summary>
    public class TreeItem : TreeViewItem
    {
        private readonly Dictionary<string, object> fields = new Dictionary<string, object>();

        public TreeItem(Tree ownerTree)
        {
            OwnerTree = ownerTree;
        }

        public Tree OwnerTree { get; private set; }
        public object DataObject { get; set; }
        public List<TreeItem> ChildItem { get; } = new List<TreeItem>();
        public object ExpandedIcon { get; set; }
        public bool IsEnable { get; set; } = true;

        /// <summary>A field of the node; null when unset. Setting the label field updates the shown text.</summary>
        public object this[string field]
        {
            get { object v; return fields.TryGetValue(field, out v) ? v : null; }
            set
            {
                fields[field] = value;
                if (field == OwnerTree.ValueField)
                    Header = value;
            }
        }

        public string ID { get => this["ID"] as string; set => this["ID"] = value; }
        public string ParentID { get => this["ParentID"] as string; set => this["ParentID"] = value; }
        public string Label { get => this[OwnerTree.ValueField] as string; set => this[OwnerTree.ValueField] = value; }

        internal IEnumerable<TreeItem> SelfAndDescendants()
        {
            yield return this;
            foreach (var child in ChildItem)
                foreach (var d in child.SelfAndDescendants())
                    yield return d;
        }
    }

    /// <summary>
    /// A tree of TreeItems built from root nodes; Filter decides which nodes are shown. Node events are raised with
    /// the node as sender.
    /// </summary>
    public class Tree : UserControl
    {
        private readonly TreeView view = new TreeView();
        private readonly List<TreeItem> roots = new List<TreeItem>();
        private Predicate<object> filter;

        public Tree()
        {
            Content = view;
        }

        public string IconField { get; set; } = "Icon";
        public string ValueField { get; set; } = "Label";

        /// <summary>Every node of the tree, parents before children.</summary>
        public List<TreeItem> ListData { get; } = new List<TreeItem>();

        public Predicate<object> Filter
        {
            get => filter;
            set { filter = value; Rebuild(); }
        }

        public event MouseButtonEventHandler OnTreeItemMouseDoubleClick;
        public event MouseButtonEventHandler OnTreeItemMouseRightButtonDown;
        public event RoutedEventHandler OnTreeItemExpanded;

        public TreeItem NewItem()
        {
            var item = new TreeItem(this);
            item.MouseDoubleClick += (s, e) => { if (e.Source == item) OnTreeItemMouseDoubleClick?.Invoke(item, e); };
            item.MouseRightButtonDown += (s, e) => { if (e.Source == item) OnTreeItemMouseRightButtonDown?.Invoke(item, e); };
            item.Expanded += (s, e) => { if (e.OriginalSource == item) OnTreeItemExpanded?.Invoke(item, e); };
            return item;
        }

        public void LoadData(List<TreeItem> data)
        {
            roots.Clear();
            roots.AddRange(data);
            Reindex();
            Rebuild();
        }

        /// <summary>Adds the node (with its children) under the node of parentId, or as a root when there is none.</summary>
        public void AddNode(TreeItem item, string parentId)
        {
            var parent = ListData.FirstOrDefault(n => n.ID == parentId);
            if (parent != null)
                parent.ChildItem.Add(item);
            else
                roots.Add(item);
            Reindex();
            Rebuild();
        }

        public void DeleteNode(TreeItem item)
        {
            if (!roots.Remove(item))
                foreach (var n in ListData)
                    if (n.ChildItem.Remove(item))
                        break;
            Reindex();
            Rebuild();
        }

        public void ClearTree()
        {
            roots.Clear();
            Reindex();
            Rebuild();
        }

        public void CollapseAll()
        {
            foreach (var n in ListData)
                n.IsExpanded = false;
        }

        public void CollapseNode(TreeItem item, bool isDeeping)
        {
            foreach (var n in isDeeping ? item.SelfAndDescendants() : new[] { item })
                n.IsExpanded = false;
        }

        public void ExpandNodeByLabel(params string[] labels)
        {
            foreach (var n in ListData.Where(n => labels.Contains(n.Label)))
                n.IsExpanded = true;
        }

        public void ExpandNodeByID(params string[] ids)
        {
            foreach (var n in ListData.Where(n => ids.Contains(n.ID)))
                n.IsExpanded = true;
        }

        public void SetSelectedNodeByID(params string[] ids)
        {
            var n = ListData.FirstOrDefault(i => ids.Contains(i.ID));
            if (n != null)
                n.IsSelected = true;
        }

        public List<TreeItem> GetExpandNode()
        {
            return ListData.Where(n => n.IsExpanded).ToList();
        }

        public TreeItem GetSelectedNode()
        {
            return ListData.FirstOrDefault(n => n.IsSelected);
        }

        private void Reindex()
        {
            ListData.Clear();
            ListData.AddRange(roots.SelectMany(r => r.SelfAndDescendants()));
        }

        private bool Passes(TreeItem item) => filter == null || filter(item);

        private void Rebuild()
        {
            foreach (var n in ListData)
                n.Items.Clear();
            view.Items.Clear();
            foreach (var root in roots.Where(Passes))
            {
                view.Items.Add(root);
                Fill(root);
            }
        }

        private void Fill(TreeItem item)
        {
            foreach (var child in item.ChildItem.Where(Passes))
            {
                item.Items.Add(child);
                Fill(child);
            }
        }
    }
}
