/*
 * Represents one top-level mod node in the editor tree. It marks itself as a Mod and keeps an
 * observable list of child models. Any add or remove in that list is turned into change
 * notifications for Children and HasItems, so a bound tree refreshes. IsExpanded holds the tree
 * item's expanded state and notifies only on a real change.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace MCodeConfig
{
    internal sealed class ModModel : ModModelBase, IModBranchNode
    {
        ObservableCollection<IModModel> children;
        bool isExpanded = true;
        public ModModel()
        {
            ModType = ModType.Mod;
            NotifyModifyField.Add("Children");
        }

        void Children_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("Children");
            OnPropertyChanged("HasItems");
        }

        public bool HasItems
        {
            get
            {
                // A null Children makes the lifted comparison null > 0, which is false, so a mod
                // without a list reports no items.
                return Children?.Count > 0;
            }
        }

        /// <summary>
        /// 获取或设置一个值，该值指示 System.Windows.Controls.TreeViewItem 是否展开。 如果项是展开的，则为 true；否则为 false。
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return isExpanded;
            }
            set
            {
                if (isExpanded != value)
                {
                    isExpanded = value;
                    OnPropertyChanged("IsExpanded");
                }
            }
        }

        public ObservableCollection<IModModel> Children
        {
            get
            {
                return children;
            }
            set
            {
                if (children != null)
                {
                    // Detaches the handler from the list being replaced, so edits to the old list
                    // no longer raise notifications here.
                    children.CollectionChanged -= Children_CollectionChanged;
                }
                children = value;
                children.CollectionChanged += Children_CollectionChanged;
            }
        }
    }

    
}
