/*
 * Loads parameter entries from a source file into ParameterSetContext and hides any entry whose
 * Path appears in a separate common XML file, by setting IsEnabled to false on it so the view's
 * filter drops it. OnInitialized runs the first load (SetContext, then GetItems), binds
 * ItemsSource to the collection view and installs ViewFilter. Later changes to Source or
 * CommonFile repeat the load and refresh the view. AddItems and DeleteItems switch IsEnabled on
 * given entries by Path, then restore a selection index through RefreshFilter. IsReadOnly, true by
 * default, blocks the base list's key and double-click handling.
 */
using Bravevia.Phoenix.Framework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 	重用
    /// </summary>
    public class DiscommonParameterView : ParameterView
    {
        #region Source
        /// <summary>
        /// Any object is accepted and its ToString() is used as the path; each change goes through
        /// SourcePropertyChangedCallback.
        /// </summary>
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(object), typeof(DiscommonParameterView), new UIPropertyMetadata(null, new PropertyChangedCallback(SourcePropertyChangedCallback)));

        /// <summary>
        /// 	Lua文件、Xml文件
        /// </summary>
        public object Source
        {
            get { return this.GetValue(SourceProperty); }
            set { this.SetValue(SourceProperty, value); }
        }

        private static void SourcePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Reads the default of IsInDesignModeProperty, which is true only inside a designer,
            // so no file is read at design time.
            if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
            {
                return;
            }
            if (e.NewValue == null)
            {
                return;
            }
            string file = e.NewValue.ToString();
            if (string.IsNullOrWhiteSpace(file))
            {
                return;
            }
            try
            {
                var control = d as DiscommonParameterView;
                // Before initialization nothing is loaded here; OnInitialized reads Source itself,
                // so a value set early still takes effect once.
                if (control.IsInitialized)
                {
                    control.SetContext(file);
                    // GetItems runs after SetContext so the disabled flags land on the freshly
                    // loaded entries; the refresh then reruns ViewFilter so hidden rows drop out.
                    control.GetItems();
                    if (control.view != null)
                    {
                        control.view.Refresh();
                    }
                }
            }
            catch
            {
                // SetContext already catches its own exceptions, so this mainly catches GetItems
                // failing to parse the common file.
                LogService.Log.Warning(string.Format(Localization.Localizer.LS("UI.Controls.xxFileErrorShouldXml", "{0}文件格式不正确，应该为Xml格式。"), file));
            }
        }
        #endregion

        #region CommonFile
        /// <summary>
        /// Names the XML file whose Item elements carry the Path attributes of entries to hide from
        /// this view.
        /// </summary>
        public static readonly DependencyProperty CommonFileProperty = DependencyProperty.Register("CommonFile", typeof(object), typeof(DiscommonParameterView), new UIPropertyMetadata(null, new PropertyChangedCallback(CommonFileChangedCallback)));

        /// <summary>
        /// The path GetItems reads; while it is empty, GetItems changes no entry.
        /// </summary>
        private string commonFile = "";

        /// <summary>
        /// 	重用的Xml文件
        /// </summary>
        public object CommonFile
        {
            get { return this.GetValue(CommonFileProperty); }
            set { this.SetValue(CommonFileProperty, value); }
        }

        private static void CommonFileChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null)
            {
                return;
            }
            string file = e.NewValue.ToString();
            if (string.IsNullOrWhiteSpace(file))
            {
                return;
            }
            // A missing file is logged and ignored, so commonFile keeps any earlier path.
            if (!File.Exists(file))
            {
                LogService.Log.Warning(string.Format(Bravevia.Phoenix.Localization.Localizer.LS("UI.Controls.xxFileNotExist", "{0}文件不存在！"), file));
                return;
            }
            try
            {
                // There is no IsInitialized check here; GetItems returns at once while
                // ParameterSetContext is empty, and view stays null until OnInitialized sets it,
                // so nothing is refreshed before then.
                var control = d as DiscommonParameterView;
                control.commonFile = file;
                control.GetItems();
                if (control.view != null)
                {
                    control.view.Refresh();
                }
            }
            catch
            {
                LogService.Log.Warning(string.Format(Bravevia.Phoenix.Localization.Localizer.LS("UI.Controls.xxFileErrorShouldXml", "{0}文件格式不正确，应该为Xml格式。"), file));
            }
        }

        #endregion

        #region Construction
        /// <summary>
        /// The base filters are set to "All" before OnInitialized calls UpdateFilter.
        /// </summary>
        public DiscommonParameterView()
        {
            DataFilter = "All";
            LevelFilter = "All";
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // Two design-time checks; either one skips file loading and binding entirely in a
            // designer.
            if (Bravevia.Phoenix.UI.Interactions.UIFrames.IsInDesignerMode)
            {
                return;
            }
            if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
            {
                return;
            }
            //绑定源
            if (Source != null)
            {
                SetContext(Source.ToString());
                
            }
            // Only copied when non-blank, so a blank CommonFile leaves commonFile empty and
            // GetItems leaves IsEnabled as it is.
            if (CommonFile != null && !string.IsNullOrWhiteSpace(CommonFile.ToString()))
            {
                commonFile = CommonFile.ToString();
            }
            // Runs outside any try, so a malformed common file here throws out of OnInitialized
            // instead of being logged as in the property callbacks.
            GetItems();

            Binding binding = new Binding();
            // view is kept for the Refresh calls in the property callbacks and RefreshFilter;
            // ItemsSource is bound to this view so its Filter applies to the rows.
            view = ParameterSetContext.CollectionView;
            binding.Source = view;
            this.SetBinding(ItemsControl.ItemsSourceProperty, binding);
            if (view != null)
            {
                view.Filter = ViewFilter;
                UpdateFilter();
            }
            isBinded = true;
        }

        /// <summary>
        /// Disabled entries are rejected before PredicateFilter is consulted, so a hidden entry
        /// stays hidden whatever the base filters allow.
        /// </summary>
        private bool ViewFilter(object item)
        {
            ParameterContextEx pItem = (ParameterContextEx)item;
            if (pItem == null)
            {
                return false;
            }
            if (!pItem.IsEnabled)
            {
                return false;
            }
            return PredicateFilter(item);
        }
        #endregion

        #region Method
        /// <summary>
        /// Collects the distinct Path values of the common file's Item elements, then disables each
        /// loaded entry whose Path is listed and enables the rest. Example: Items with Path A, B, A
        /// give [A, B]; entries A, B, C end up disabled, disabled, enabled. If the file lists no
        /// paths, entries keep their current IsEnabled values.
        /// </summary>
        private void GetItems()
        {
            // Returns early while the set is empty, as it is before SetContext has loaded
            // anything.
            if (ParameterSetContext.Count == 0)
            {
                return;
            }
            List<string> paths = new List<string>();
            if (!string.IsNullOrWhiteSpace(commonFile))
            {
                var doc = System.Xml.Linq.XElement.Load(commonFile);
                if (doc != null)
                {
                    var elements = doc.Elements("Item");
                    foreach (var element in elements)
                    {
                        var attributePath = element.Attribute("Path");
                        if (attributePath != null && !paths.Contains(attributePath.Value))
                        {
                            paths.Add(attributePath.Value);
                        }
                    }
                    if (paths.Count == 0)
                    {
                        return;
                    }
                    foreach (var parameterContext in ParameterSetContext)
                    {
                        ParameterContextEx pContext = parameterContext as ParameterContextEx;
                        if (paths.Contains(pContext.Path))
                        {
                            pContext.IsEnabled = false;
                        }
                        else
                        {
                            pContext.IsEnabled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Write-only: assigning a collection re-enables, by Path, each ParameterContext item in it
        /// so those entries show again; items of other types are skipped.
        /// </summary>
        public System.Collections.IEnumerable AddItems
        {
            set
            {
                if (value == null)
                {
                    return;
                }
                // The index is captured before the refresh changes the visible rows, and
                // RefreshFilter brings it back within range.
                var selectIndex = this.SelectedIndex;
                foreach (var item in value)
                {
                    ParameterContext oldItem = item as ParameterContext;
                    if (oldItem != null)
                    {
                        // First throws when no loaded entry has this Path; the catch logs a
                        // warning naming the path and the loop moves on to the next item.
                        try
                        {
                            (ParameterSetContext.First(c =>
                            {
                                if (c.Path == oldItem.Path)
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }) as ParameterContextEx).IsEnabled = true;
                        }
                        catch
                        {
                            LogService.Log.Warning(string.Format(Bravevia.Phoenix.Localization.Localizer.LS("UI.Controls.DiscommonParameterError", "参数列表不存在寻址为{0}的参数！"), oldItem.Path));
                        }
                    }
                }
                RefreshFilter(selectIndex);
            }
        }


        /// <summary>
        /// Mirror of AddItems: each matching entry is disabled and so filtered out of the view.
        /// </summary>
        public System.Collections.IEnumerable DeleteItems
        {
            set
            {
                if (value == null)
                {
                    return;
                }
                var selectIndex = this.SelectedIndex;
                foreach (var item in value)
                {
                    ParameterContext oldItem = item as ParameterContext;
                    if (oldItem != null)
                    {
                        try
                        {
                            (ParameterSetContext.First(c =>
                            {
                                if (c.Path == oldItem.Path)
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }) as ParameterContextEx).IsEnabled = false;
                        }
                        catch
                        {
                            LogService.Log.Warning(string.Format(Bravevia.Phoenix.Localization.Localizer.LS("UI.Controls.DiscommonParameterError", "参数列表不存在寻址为{0}的参数！"), oldItem.Path));
                        }
                    }
                }
                RefreshFilter(selectIndex);
            }
        }
        #endregion
        #region IsReadOnl
        /// <summary>
        /// Defaults to true, so the list ignores key and double-click input unless a consumer sets
        /// it to false.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(DiscommonParameterView), new UIPropertyMetadata(true));

        /// <summary>
        /// 是否是只读型
        /// </summary>
        public bool IsReadOnly
        {
            get { return (bool)this.GetValue(IsReadOnlyProperty); }
            set { this.SetValue(IsReadOnlyProperty, value); }
        }

        /// <summary>
        /// Returning without calling base skips the base key handling entirely while read-only.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (IsReadOnly)
            {
                return;
            }
            base.OnPreviewKeyDown(e);
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            if (IsReadOnly)
            {
                return;
            }
            base.OnMouseDoubleClick(e);
        }
        #endregion
        #region SetContext
        /// <summary>
        /// Reads a table through ParameterSetContext.GetTableItems and uses each non-null value's
        /// string form as a parameter path; SetContext calls it for any extension other than .xml.
        /// </summary>
        [Obsolete("已过期，此种配置方式已过期，请使用.xml文件配置")]
        private void SetLuaContext(string path)
        {
            var dicItems = ParameterSetContext.GetTableItems(path);
            if (dicItems == null)
            {
                LogService.Log.Warning(string.Format("{0}不存在！", path));
                return;
            }
            foreach (var item in dicItems)
            {
                if (item.Value != null)
                {
                    ParameterContextEx p = ParameterContextEx.Create(item.Value.ToString());
                    if (p != null)
                    {
                        ParameterSetContext.Add(p);
                    }
                }
            }
        }


        /// <summary>
        /// Each element returned by GetItems that has a Path attribute yields an entry from
        /// ParameterContextEx.Create; its own ConditionTag attribute, when present, overrides the
        /// control's ConditionTag.
        /// </summary>
        private void SetXmlContext(string path)
        {
            var items = ParameterSetContext.GetItems(path);
            if (items == null)
            {
                LogService.Log.Warning(string.Format("{0}不存在！", path));
                return;
            }
            foreach (var item in items)
            {
                var pItem = item.Attribute("Path");
                if (pItem != null && pItem.Value != null)
                {
                    // Create hands back a cached instance per path, so the ConditionTag written
                    // next is shared by every view holding that path and the last load wins.
                    ParameterContextEx p = ParameterContextEx.Create(pItem.Value.ToString());
                    if (p != null)
                    {
                        var conditionTag = item.Attribute("ConditionTag");
                        if (conditionTag != null)
                        {
                            p.ConditionTag = conditionTag.Value.ToString();
                        }
                        else
                        {
                            p.ConditionTag = this.ConditionTag;
                        }
                        ParameterSetContext.Add(p);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the entries first, so a failed load leaves the list empty, not stale. The
        /// extension is compared upper-cased, so ".xml" and ".XML" both pick the XML reader; any
        /// other extension, including none, goes to SetLuaContext. Exceptions are logged, not
        /// thrown.
        /// </summary>
        private void SetContext(string path)
        {
            try
            {
                ParameterSetContext.Clear();
                var extension = System.IO.Path.GetExtension(path);
                if (extension.ToUpper().Equals(".XML"))
                {
                    SetXmlContext(path);
                }
                else
                {
                    SetLuaContext(path);
                }
            }
            catch (Exception ex)
            {
                LogService.Log.Warning(string.Format(Localization.Localizer.LS("UI.Controls.xxExceptionMessage", "{0}异常，异常信息：{1}"), "DiscommonParameterView", ex.Message));
            }
        }
        #endregion
        #region RefreshFilter
        /// <summary>
        /// Example: with 3 visible rows, -1 becomes 0, 1 stays 1 and 5 becomes 2. With no visible
        /// rows, any index of 0 or more gives -1, which clears the selection.
        /// </summary>
        private void RefreshFilter(int selectIndex)
        {
            if (view != null)
            {
                view.Refresh();
            }
            if (selectIndex < 0)
            {
                this.SelectedIndex = 0;
            }
            else if (selectIndex < this.Items.Count)
            {
                this.SelectedIndex = selectIndex;
            }
            else
            {
                this.SelectedIndex = this.Items.Count - 1;
            }
        }
        #endregion
    }
}
