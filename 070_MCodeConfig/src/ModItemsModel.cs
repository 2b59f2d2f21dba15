/*
 * Branch node of the mod model tree: it holds child mod models and is typed as either Item or
 * Index. Any change to the child collection is reported as HasItems and Children property changes.
 * Switching the node to Index while its name is not an integer sets NameNeedUpdate.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace MCodeConfig
{
    internal sealed class ModItemsModel : ModModelBase, IModBranchNode
    {
        internal ModItemsModel()
        {
            Children = new ObservableCollection<IModModel>();
            this.ModType = ModType.Items;
            
            NotifyModifyField.Add("Children");
            Children.CollectionChanged += Children_CollectionChanged;
        }

        /// <summary>
        /// Every add, remove or reset of children raises both notifications; HasItems has no setter
        /// of its own, so this is the only way its bindings re-evaluate.
        /// </summary>
        void Children_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("HasItems");
            OnPropertyChanged("Children");
        }

        DataType? dataType;
        public override DataType? DataType
        {
            get
            {
                return dataType;
            }
            set
            {
                if (dataType != value)
                {
                    dataType = value;
                    OnPropertyChanged("DataType");

                    // An Index node expects a numeric name. A node named "axis" switched to Index
                    // gets NameNeedUpdate set, while one named "2" does not.
                    if (dataType == MCodeConfig.DataType.Index && !int.TryParse(Name, out int i))
                    {
                        NameNeedUpdate = true;
                    }
                }
            }
        }

        public bool HasItems
        {
            get
            {
                // A null or empty child collection both count as having no items.
                if (Children == null || Children.Count <= 0) return false;
                return true;
            }
        }

        List<DataType> typeSelect = new List<DataType>() { MCodeConfig.DataType.Item, MCodeConfig.DataType.Index };
        public List<DataType> TypeSelect
        {
            get 
            {
                return typeSelect;
            }
        }

        public ObservableCollection<IModModel> Children { get; set; }

        bool isExpanded;
        public bool IsExpanded
        {
            get
            {
                return isExpanded;
            }
            set
            {
                if(isExpanded != value)
                {
                    isExpanded = value;
                    OnPropertyChanged("IsExpanded");
                }
            }
        }
    }
}
