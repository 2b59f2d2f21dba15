/*
 * Models one check box in a two-level tag tree and keeps a node's three-state IsSelected in step
 * with its children. Children built with a parent register in the static List. Setting a node
 * pushes the value down to every child in List whose parent has the same Value; setting a child
 * recomputes its parent. The static isNodeEdit flag is raised during a downward push so children
 * set by it do not recompute the parent in turn. Value returns a localized name, while SearchValue
 * keeps the raw text.
 */
using ICSharpCode.SharpDevelop;
using Bravevia.Phoenix.MotionControl.Channel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Bravevia.Phoenix.LogService;
using ICSharpCode.Core;
using System.Windows;

namespace NcTune
{
    public class TagEntity : INotifyPropertyChanged
    {
        #region 静态成员

        /// <summary>
        /// True only while a node is copying its state to its children; shared by all instances.
        /// </summary>
        private static bool isNodeEdit = false;

        /// <summary>
        /// Holds every entry built with the two-argument constructor, across all trees. Entries
        /// without a parent are never added.
        /// </summary>
        private static List<TagEntity> dic = new List<TagEntity>();
        public static List<TagEntity> List
        {
            get { return dic; }
            set { dic = value; }
        }

        #endregion

        #region 成员字段

        private string value;
        private bool? isSelected = true;

        #endregion

        public TagEntity(string t)
        {
            this.Value = t;
            this.SearchValue = t;

            // Removing first keeps this instance from subscribing twice.
            SD.ResourceService.LanguageChanged -= ResourceService_LanguageChanged;
            SD.ResourceService.LanguageChanged += ResourceService_LanguageChanged;
        }

        /// <summary>
        /// 语言变动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResourceService_LanguageChanged(object sender, EventArgs e)
        {
            // Re-raises Value so bindings fetch the name in the new language.
            this.OnPropertyChanged("Value");
        }

        public TagEntity(string t, TagEntity p) : this(t)
        {
            Parent = p;
            // Registering here is what lets the parent's IsSelected setter find this child.
            List.Add(this);
        }

        TagEntity Parent { get; set; }

        public bool? IsSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                if (value == this.isSelected)
                {
                    return;
                }
                this.isSelected = value;
                if (!isNodeEdit)
                {
                    // A node set to true or false is copied to each child. Null, the partly
                    // selected state that children set, is not pushed down. Children are matched
                    // by their parent's Value text, not by reference.
                    if (this.IsNode && value.HasValue)
                    {
                        isNodeEdit = true;
                        foreach (var item in List)
                        {
                            if (item.Parent.Value == this.Value)
                            { item.IsSelected = value; }
                        }
                        isNodeEdit = false;
                    }
                    else
                    {
                        // Unchecking a child marks the parent as partly selected.
                        if (!this.IsNode && value == false)
                        {
                            //叶子节点的修改影响第一级节点
                            this.Parent.IsSelected = null;

                        }
                        if (!this.IsNode && value == true)
                        {
                            // Counts checked leaves under the same parent. Example: 3 leaves with
                            // 2 checked makes the parent null, and all 3 checked makes it true.
                            int checkedCount = 0;
                            int total = 0;
                            foreach (var item in List)
                            {
                                // Siblings are found by comparing Parent references in the shared
                                // List.
                                if (item.Parent != this.Parent)
                                    continue;
                                total++;
                                if (item.IsSelected == true)
                                    checkedCount++;
                            }
                            if (checkedCount == 0)
                            {
                                this.Parent.IsSelected = false;
                            }
                            else if (checkedCount == total)
                            {
                                // Setting the parent to true runs the node branch, which sets
                                // every child to true. They are already all true here, so each
                                // child's setter returns early.
                                this.Parent.IsSelected = true;
                            }
                            else
                            {
                                this.Parent.IsSelected = null;
                            }
                        }
                    }
                }
                this.OnPropertyChanged("IsSelected");
            }
        }

        public string Value
        {
            get
            {
                try
                {
                    // Looks up the resource key built from the raw name; if the lookup throws, the
                    // raw name is shown instead.
                    return ResourceService.GetString(string.Format("NcTune.Parameter.{0}", this.value));
                }
                catch
                {
                    return this.value;
                }
            }
            // Stores the raw name. SearchValue is copied from the same text in the constructor and
            // does not follow later Value changes.
            set { this.value = value; OnPropertyChanged("Value"); }
        }

        /// <summary>
        /// Raw, unlocalized name used when building search filter strings.
        /// </summary>
        public string SearchValue { get; set; }

        /// <summary>
        /// Marks a top-level entry whose selection is copied to children; child entries leave it
        /// false.
        /// </summary>
        public bool IsNode { get; set; }

        #region 属性通知

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {

            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

        }

        #endregion


    }
}
