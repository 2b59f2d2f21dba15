/*
 * A ParameterView that lists ParameterContext items whose paths are kept in an XML file. Setting
 * Source to a file path loads the file's TableName and each Item's Path and ConditionTag into
 * itemDic. OnInitialized also reads the file at Source plus ".m" when it exists, resolves each
 * stored path to an existing or newly created ParameterContext, and binds ItemsSource to
 * ParameterSetContext.CollectionView. Update replaces the set and writes it back to the Source
 * file. Up and Down reorder a single selection, and the write-only AddItems and DeleteItems
 * properties change membership. IsReadOnly stops base key handling and double-click handling.
 */
using System;
using System.IO;
using System.Xml.Linq;
using System.Windows;

using Bravevia.Phoenix.UI.Interactions;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;

using System.Collections.Generic;

namespace Bravevia.Phoenix.UI.Controls
{
    public class CommonParameterView : ParameterView
    {
        /// <summary>
        /// Set only by GetItems and written back as the root attribute in Update, so Update needs a
        /// file to have been loaded first; an XAttribute constructed with a null value throws.
        /// </summary>
        private string TableName { get; set; }
        /// <summary>
        /// Maps each Path to its ConditionTag, and the first entry for a path wins. It is read only
        /// in OnInitialized, so paths loaded by a later Source change do not reach the list on
        /// their own.
        /// </summary>
        private Dictionary<string, string> itemDic = new Dictionary<string, string>();

        public CommonParameterView()
            : base()
        {
            this.DataFilter = "All";
            this.LevelFilter = "All";
        }

        /// <summary>
        /// Does nothing for a null set or a blank Source path. Otherwise it copies the items into
        /// ParameterSetContext and overwrites the Source file with an Items root holding one Item
        /// per entry. It writes to Source itself, whereas OnInitialized reads Source plus ".m".
        /// </summary>
        public void Update(ParameterSetContext pc)
        {
            if (pc == null)
            {
                return;
            }

            if (this.Source == null)
            {
                return;
            }
            var path = this.Source.ToString();
            if (string.IsNullOrWhiteSpace(path))
            {
                return;
            }

            // Setting the attributes to Normal clears read-only and similar flags so that Save can
            // overwrite an existing file.
            if (File.Exists(path))
            {
                File.SetAttributes(path, FileAttributes.Normal);
            }

            ParameterSetContext.Clear();

            XElement items = new XElement("Items",
                new XAttribute("TableName", this.TableName));

            foreach (var item in pc)
            {
                this.ParameterSetContext.Add(item);

                XElement context = new XElement("Item", new XAttribute("Path", item.Path));

                // A null ConditionTag is left out of the file, so a later GetItems falls back to
                // the view's ConditionTag for that item.
                if (item.ConditionTag != null)
                {
                    context.SetAttributeValue("ConditionTag", item.ConditionTag);
                }

                items.Add(context);
            }

            items.Save(path);
        }

        /// <summary>
        /// Works only with one selected item that has an item above it. Example: with index 3
        /// selected, the entries at indexes 2 and 3 swap and SelectedIndex becomes 2, so the same
        /// item stays selected at its new position.
        /// </summary>
        public void Up()
        {
            if (this.SelectedItems.Count > 1)
                return;
            if (this.SelectedIndex <= 0)
            {
                return;
            }
            int currentIndex = this.SelectedIndex;

            ParameterContext preItem = this.ParameterSetContext[currentIndex - 1];

            this.ParameterSetContext[currentIndex - 1] = CurrentItem;
            this.ParameterSetContext[currentIndex] = preItem;
            this.SelectedIndex = currentIndex - 1;

            this.ScrollIntoView(CurrentItem);
        }

        public void Down()
        {
            if (this.SelectedItems.Count > 1)
                return;
            // No selection (-1) or the last item selected leaves the order unchanged. Example:
            // with 5 items, index 4 returns here, while index 2 swaps with index 3.
            if (this.SelectedIndex + 1 >= this.ParameterSetContext.Count ||
                this.SelectedIndex < 0)
            {
                return;
            }

            int currentIndex = this.SelectedIndex;

            ParameterContext currentItem = CurrentItem;
            ParameterContext sonItem = this.ParameterSetContext[currentIndex + 1];

            this.ParameterSetContext[currentIndex + 1] = currentItem;
            this.ParameterSetContext[currentIndex] = sonItem;
            this.SelectedIndex = currentIndex + 1;
            this.ScrollIntoView(CurrentItem);
        }


        #region DependencyProperty - Source
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source",
                                                                                                   typeof(object),
                                                                                                   typeof(CommonParameterView),
                                                                                                   new UIPropertyMetadata(null, SourcePropertyChangedCallback));

        public object Source
        {
            get { return GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        /// <summary>
        /// Skips the designer and null or blank values, and logs a warning when the file does not
        /// exist. When markup sets Source, this runs before OnInitialized, so itemDic may hold
        /// entries from both the Source file and the ".m" file.
        /// </summary>
        private static void SourcePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (UIFrames.IsInDesignerMode)
                return;

            if (e.NewValue == null)
                return;

            var path = e.NewValue.ToString();
            if (string.IsNullOrWhiteSpace(path))
                return;

            if (!File.Exists(path))
            {
                Log.Warning(string.Format(Localizer.LS("UI.Controls.xxFileNotExist", "{0}文件不存在！"), path));
                return;
            }

            try
            {
                CommonParameterView target = d as CommonParameterView;

                // Any exception raised while loading, such as malformed XML, is caught and
                // reported as a wrong-format warning, leaving whatever was already added to
                // itemDic in place.
                GetItems(path, target);
            }
            catch
            {
                Log.Warning(string.Format(Localizer.LS("UI.Controls.xxFileErrorShouldXml", "{0}文件格式不正确，应该为Xml格式。"), path));
            }
        }

        /// <summary>
        /// The root must carry a non-blank TableName, or a warning is logged and nothing is loaded.
        /// An Item without Path is skipped, a repeated Path keeps its first entry, and a missing
        /// ConditionTag takes the view's ConditionTag. Example: Item Path="a" followed by Item
        /// Path="a" ConditionTag="x" stores only a mapped to target.ConditionTag.
        /// </summary>
        private static void GetItems(string t, CommonParameterView target)
        {
            XElement xl = XElement.Load(t);

            if (xl == null)
                return;

            XAttribute tableName = xl.Attribute("TableName");

            if (tableName == null)
            {
                Log.Warning(string.Format(Localizer.LS("UI.Controls.xxFileNotContainsTableName", "{0}文件中不包含TableName字段。"), t));
                return;
            }
            if (string.IsNullOrWhiteSpace(tableName.Value))
            {
                Log.Warning(string.Format(Localizer.LS("UI.Controls.xxFileTableNameMustNotNull", "{0}文件中TableName值不能为空"), t));
                return;
            }

            target.TableName = tableName.Value;

            foreach (var x in xl.Elements("Item"))
            {
                XAttribute path = x.Attribute("Path");

                if (path == null)
                {
                    continue;
                }

                if (target.itemDic.ContainsKey(path.Value))
                {
                    continue;
                }

                XAttribute cond = x.Attribute("ConditionTag");

                if (cond == null)
                {
                    target.itemDic.Add(path.Value, target.ConditionTag);
                    continue;
                }

                target.itemDic.Add(path.Value, cond.Value.ToString());
            }
        }

        #endregion

        #region override functions

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            if (UIFrames.IsInDesignerMode)
                return;

            if (this.Source != null && !string.IsNullOrWhiteSpace(this.Source.ToString()))
            {
                string path = this.Source.ToString() + ".m";

                if (File.Exists(path))
                {
                    GetItems(path, this);
                }
            }

            // The list is rebuilt from itemDic in its enumeration order, dropping anything added
            // to ParameterSetContext earlier.
            this.ParameterSetContext.Clear();

            foreach (var item in this.itemDic)
            {
                ParameterContext pc = null;

                // A context that is already registered is added as it is, and the ConditionTag
                // from the file is applied only to contexts created here.
                if (ParameterContext.TryGetParameterContext(item.Key, out pc))
                {
                    this.ParameterSetContext.Add(pc);
                    continue;
                }

                pc = CreateParameterContext(item.Key);

                if (pc != null)
                {
                    pc.ConditionTag = item.Value;
                    this.ParameterSetContext.Add(pc);
                }
            }

            this.ItemsSource = this.ParameterSetContext.CollectionView;

            isBinded = true;
        }

        /// <summary>
        /// Returns null, after logging a warning, both when Create yields null and when it throws;
        /// every caller skips a null result.
        /// </summary>
        ParameterContext CreateParameterContext(string v)
        {
            try
            {
                ParameterContext pc = null;

                pc = ParameterContext.Create(v);

                if (pc == null)
                {
                    Log.Warning(string.Format(Localizer.LS("UI.Controls.xxParameterExist", "{0}参数不存在！"), v));
                    return null;
                }

                return pc;
            }
            catch (Exception)
            {
                Log.Warning(string.Format(Localizer.LS("UI.Controls.GetParameterException", "获取参数{0}异常"), v));
                return null;
            }
        }

        /// <summary>
        /// Every item must be a ParameterContextEx, because its Path is read without a null check.
        /// A path that cannot be resolved or created is skipped, and a context already in the set
        /// is not added twice. When nothing was selected, the first item becomes selected.
        /// </summary>
        public System.Collections.IEnumerable AddItems
        {
            set
            {
                if (value == null)
                {
                    return;
                }

                foreach (var item in value)
                {
                    ParameterContextEx pe = item as ParameterContextEx;

                    ParameterContext pc = null;
                    if (!ParameterContext.TryGetParameterContext(pe.Path, out pc))
                    {
                        pc = CreateParameterContext(pe.Path);
                        if (pc == null)
                        {
                            continue;
                        }
                    }

                    if (!this.ParameterSetContext.Contains(pc))
                    {
                        this.ParameterSetContext.Add(pc);
                    }
                }

                if (this.SelectedIndex < 0)
                {
                    this.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Items that are not ParameterContext are ignored. Each remaining item is looked up again
        /// by Path, so the registered instance is removed, and unknown paths are logged. The
        /// previous selection index is kept when it is still in range and otherwise moves to the
        /// last item. Example: with 5 items and index 4 selected, deleting 2 leaves 3 items and
        /// selects index 2.
        /// </summary>
        public System.Collections.IEnumerable DeleteItems
        {
            set
            {
                if (value == null)
                {
                    return;
                }

                List<ParameterContext> list = new List<ParameterContext>();

                foreach (var item in value)
                {
                    ParameterContext pc = item as ParameterContext;

                    if (pc == null)
                    {
                        continue;
                    }

                    list.Add(pc);
                }

                var selectedIndex = this.SelectedIndex;

                foreach (var item in list)
                {
                    ParameterContext pc = null;
                    if (!ParameterContext.TryGetParameterContext(item.Path, out pc))
                    {
                        Log.Warning(string.Format(Localizer.LS("UI.Controls.xxParameterExist", "{0}参数不存在！"), item.Path));
                        continue;
                    }

                    if (this.ParameterSetContext.Contains(pc))
                    {
                        this.ParameterSetContext.Remove(pc);
                    }
                }

                if (this.Items == null || this.Items.Count == 0)
                {
                    return;
                }

                if (this.Items.Count > selectedIndex)
                {
                    this.SelectedIndex = selectedIndex;
                    return;
                }

                this.SelectedIndex = this.Items.Count - 1;
            }
        }

        /// <summary>
        /// When read-only, the base class key handling is skipped for every key.
        /// </summary>
        protected override void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            if (this.IsReadOnly)
            {
                return;
            }

            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// When read-only, base double-click handling is skipped. Otherwise a log entry is written
        /// only if the mouse is over the container of the selected item, and then base handling
        /// runs.
        /// </summary>
        protected override void OnMouseDoubleClick(System.Windows.Input.MouseButtonEventArgs e)
        {
            if (this.IsReadOnly)
            {
                return;
            }

            UIElement uie = this.ItemContainerGenerator.ContainerFromItem(this.SelectedItem) as UIElement;
            if (uie != null)
            {
                if (uie.IsMouseOver)
                {
                    Log.Write("Inner", string.Format("触发CommonParameterView的OnMouseDoubleClick函数，数据源为{0}", this.Source));
                }
            }

            base.OnMouseDoubleClick(e);
        }

        #endregion


        /// <summary>
        /// Defaults to false, so editing keys and double-click reach the base class unless this is
        /// set.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly",
            typeof(bool),
            typeof(CommonParameterView),
            new UIPropertyMetadata(false));

        public bool IsReadOnly
        {
            get
            {
                return (bool)this.GetValue(IsReadOnlyProperty);
            }
            set
            {
                this.SetValue(IsReadOnlyProperty, value);
            }
        }
    }
}
