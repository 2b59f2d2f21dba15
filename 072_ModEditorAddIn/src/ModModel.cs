/*
 * Defines two exceptions that keep the model or attribute object whose build failed, plus the
 * branch node model for Items. ModItemsModel creates its child collection in the constructor, adds
 * Children to the base class's NotifyModifyField, and turns every collection change into HasItems
 * and Children property notifications so bound views refresh.
 */
using ICSharpCode.Core;
using System;
using System.Collections.Generic;
using ICSharpCode.SharpDevelop;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
namespace ModEditor.AddIn
{
    #region 错误处理级类
    class ModBuildException : Exception
    {
        public IModModel Mod { get; private set; }
        public ModBuildException(string message, IModModel mod) : base(message)
        {
            Mod = mod;
        }
    }
    class ModAttrBuildException : Exception
    {
        public AttrObj Attr { get; private set; }
        public ModAttrBuildException(string message, AttrObj attrObj) : base(message)
        {
            Attr = attrObj;
        }
    }

    #endregion


    sealed class ModItemsModel : ModModelBase, IModBranchNode
    {
        bool isExpanded;
        /// <summary>
        /// Holds Item and Index from construction; TypeSelect returns this same list instance
        /// rather than a copy.
        /// </summary>
        List<DataType> typeSelect = new List<DataType>() { DataType.Item, DataType.Index };
        internal ModItemsModel() : base()
        {
            this.Children = new ObservableCollection<IModModel>();
            this.ModType = ModType.Items;
            NotifyModifyField.Add("Children");
            this.Children.CollectionChanged += Children_CollectionChanged;
        }

        /// <summary>
        /// HasItems is computed, not stored, so without this handler adding or removing a child
        /// would not refresh it.
        /// </summary>
        private void Children_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.OnPropertyChanged("HasItems");
            this.OnPropertyChanged("Children");
        }

        public bool HasItems
        {
            get
            {
                // If Children is null the lifted comparison gives false, so both null and empty
                // give false.
                return this.Children?.Count > 0;
            }
        }

        public bool IsExpanded
        {
            get
            {
                return this.isExpanded;
            }
            set
            {
                // Notifies only on an actual change, so setting the same value raises nothing.
                if (this.isExpanded != value)
                {
                    this.isExpanded = value;
                    this.OnPropertyChanged("IsExpanded");
                }
            }
        }
        #region DataType列表，只有Items有，固定列表
        public List<DataType> TypeSelect
        {
            get { return this.typeSelect; }
        }
        #endregion
        #region 节点子元素列表
        public ObservableCollection<IModModel> Children
        {
            get;
            set;
        }
        #endregion
    }

}
