using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Workbench;

namespace NcConfig.Controls.ConfigTree
{
    /// <summary>
    /// An item of the NcConfig configuration tree: &lt;MenuItem id label class/&gt; codons at
    /// /NcConfig/Workbench/ConfigTree (nested codons are child items); its Command opens the item's page.
    /// </summary>
    public class ConfigTreeItem
    {
        private readonly Codon codon;
        private ICommand command;

        public ConfigTreeItem(string id, string label)
        {
            Id = id;
            Label = label;
        }

        internal ConfigTreeItem(MenuItemDescriptor descriptor) : this(descriptor.Codon.Id, StringParser.Parse(descriptor.Codon.Properties["label"]))
        {
            codon = descriptor.Codon;
            foreach (var sub in descriptor.SubItems.OfType<MenuItemDescriptor>())
                Children.Add(new ConfigTreeItem(sub));
            command = null;
            Descriptor = descriptor;
        }

        public string Id { get; private set; }
        public string Label { get; set; }
        public ObservableCollection<ConfigTreeItem> Children { get; } = new ObservableCollection<ConfigTreeItem>();
        internal MenuItemDescriptor Descriptor { get; private set; }

        /// <summary>The command of the item's class, created on first use; an add-in may set another.</summary>
        public ICommand Command
        {
            get { return command ?? (command = Descriptor?.CreateCommand() as ICommand); }
            set { command = value; }
        }
    }

    public static class ConfigTreeService
    {
        public const string ConfigTreePath = "/NcConfig/Workbench/ConfigTree";
        private static ObservableCollection<ConfigTreeItem> items;

        /// <summary>The top items, built from the add-in tree on first use.</summary>
        public static ObservableCollection<ConfigTreeItem> Items
        {
            get
            {
                if (items == null)
                {
                    items = new ObservableCollection<ConfigTreeItem>();
                    foreach (var d in AddInTree.BuildItems<MenuItemDescriptor>(ConfigTreePath, null, false))
                        items.Add(new ConfigTreeItem(d));
                }
                return items;
            }
        }

        /// <summary>The item with the id, searched through the whole tree; null when there is none.</summary>
        public static ConfigTreeItem FindTreeItem(string id)
        {
            return Find(Items, id);
        }

        private static ConfigTreeItem Find(ObservableCollection<ConfigTreeItem> list, string id)
        {
            foreach (var item in list)
            {
                if (item.Id == id)
                    return item;
                var found = Find(item.Children, id);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>Runs the item's command (what a double click on it does).</summary>
        public static void Open(ConfigTreeItem item)
        {
            if (item.Command != null && item.Command.CanExecute(item))
                item.Command.Execute(item);
        }
    }

    /// <summary>The pad that shows the configuration tree.</summary>
    public class ConfigTreePad : AbstractPadContent
    {
        private TreeView tree;

        public override object Control
        {
            get
            {
                if (tree == null)
                {
                    tree = new TreeView { ItemsSource = ConfigTreeService.Items, DisplayMemberPath = "Label" };
                    tree.MouseDoubleClick += (s, e) =>
                    {
                        if (tree.SelectedItem is ConfigTreeItem item)
                            ConfigTreeService.Open(item);
                    };
                }
                return tree;
            }
        }
    }
}
