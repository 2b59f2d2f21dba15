using System.Windows;
using System.Windows.Controls;

namespace NcConfig.Controls.TreeListView
{
    /// <summary>A tree whose items show columns (the mod editor's member tree); items are TreeListViewItems.</summary>
    public class TreeListView : TreeView
    {
        protected override DependencyObject GetContainerForItemOverride() => new TreeListViewItem();

        protected override bool IsItemItsOwnContainerOverride(object item) => item is TreeListViewItem;
    }

    public class TreeListViewItem : TreeViewItem
    {
        protected override DependencyObject GetContainerForItemOverride() => new TreeListViewItem();

        protected override bool IsItemItsOwnContainerOverride(object item) => item is TreeListViewItem;
    }
}
