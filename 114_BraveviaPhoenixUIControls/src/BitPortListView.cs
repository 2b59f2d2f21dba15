/*
 * A ListView that shows bit ports supplied by BitportListViewModel.Instance, grouped by their
 * NodeString property. Setting Source, and Interval through its change callback, pushes these
 * values into that view model, and DoBinding then binds ItemsSource to the default collection view
 * of its BitportCollection. Every selection change is copied into the view model's SelectedItems.
 * Write-only boolean properties act as commands: most check that something is selected and then
 * set the matching view-model flag. The SelectedItem getters read the first selected BitPort
 * directly; the wave-filter and sampling-interval getters ask the view model instead.
 */
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Bravevia.Phoenix.UI.Controls
{
    public class BitPortListView : ListView
    {
        /// <summary>
        /// Assigned only when a Source is applied; the command setters other than IsReadOnly use it
        /// without a null check.
        /// </summary>
        private BitportListViewModel viewModel;
        /// <summary>
        /// The last Source string passed to the view model, used to skip rebinding to the same
        /// value once the control has loaded.
        /// </summary>
        private string boundSource;

        public BitPortListView()
        {
        }

        #region override func list
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (DesignerProperties.GetIsInDesignMode(this)) return;

            // The group style is added only here, and its property has no change callback, so
            // setting it after initialization has no effect.
            if (BitPortListGroupStyle != null)
            {
                this.GroupStyle.Add(BitPortListGroupStyle);
            }

            // With no Source, no view model is assigned and no binding is made, so the list stays
            // empty.
            if (Source == null) return;
            if (string.IsNullOrWhiteSpace(Source.ToString())) return;
            try
            {
                viewModel = BitportListViewModel.Instance;
                // Source is given to the view model before Interval, and both are set before
                // DoBinding reads BitportCollection.
                viewModel.Source = Source.ToString();
                boundSource = Source.ToString();
                viewModel.Interval = Interval;
                DoBinding();
            }
            catch (Exception ex)
            {
                Log.Warning(ex.Message);
            }
        }

        /// <summary>
        /// SelectedItems in the view model is rebuilt from scratch on every change, so it always
        /// matches this list's current selection.
        /// </summary>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            // Clearing first means that deselected ports are dropped from the view model too.
            BitportListViewModel.Instance.SelectedItems.Clear();
            foreach (var item in this.SelectedItems)
            {
                BitportListViewModel.Instance.SelectedItems.Add(item as BitPort);
            }
        }

        #endregion

        #region depedency
        /// <summary>
        /// Defaults to 0; the callback forwards new values to the view model at once, even before
        /// initialization, and OnInitialized sends the value again.
        /// </summary>
        public static readonly DependencyProperty IntervalProperty = DependencyProperty.Register("Interval", typeof(int), typeof(BitPortListView), new UIPropertyMetadata(0, OnIntervalPropertyValueChanged));

        public int Interval
        {
            get { return (int)GetValue(IntervalProperty); }
            set { SetValue(IntervalProperty, value); }
        }
        private static void OnIntervalPropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(d)) return;
            if (e.NewValue == null) return;

            int i = 0;
            // The property is typed int, so parsing its string form gives back the same number.
            if (int.TryParse(e.NewValue.ToString(), out i))
            {
                BitportListViewModel.Instance.Interval = i;
            }
        }

        /// <summary>
        /// Typed as object; only its string form reaches the view model.
        /// </summary>
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(object), typeof(BitPortListView), new UIPropertyMetadata(null, OnSourcePropertyValueChanged));

        private static void OnSourcePropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(d)) return;
            // A null Source is ignored, so clearing Source leaves the current binding in place.
            if (e.NewValue == null) return;
            (d as BitPortListView).OnSourceChanged(e.NewValue.ToString());
        }

        /// <summary>
        /// Before initialization it does nothing, because OnInitialized makes the first binding
        /// itself; between initialization and Loaded every new value rebinds, even a repeated one.
        /// </summary>
        internal void OnSourceChanged(string newValue)
        {
            try
            {
                if (!this.IsInitialized) return;
                if (IsLoaded)
                {
                    if (Source != null)
                    {
                        // Once loaded, a value equal to the last bound Source is skipped to avoid
                        // rebinding.
                        if (newValue == boundSource) return;
                    }
                }

                // Also sets viewModel here, so commands work when the first usable Source arrives
                // after initialization.
                viewModel = BitportListViewModel.Instance;
                BitportListViewModel.Instance.Source = newValue;
                DoBinding();
                // Updated only after DoBinding returns, so a value whose binding threw is tried
                // again the next time it arrives.
                boundSource = newValue;
            }
            catch (Exception ex)
            {
                // The outer and inner messages and stack traces are joined into one error entry.
                string detailStr = ex.Message;
                string detailStr1 = ex.StackTrace;
                if (ex.InnerException != null)
                {
                    detailStr += ex.InnerException.Message;
                    detailStr1 += ex.InnerException.StackTrace;
                }
                detailStr = string.Format("BitPortListView OnLuaPathChanged: {0}", detailStr);
                Log.Error(detailStr, detailStr1);
            }
        }
        /// <summary>
        /// 数据源
        /// </summary>
        public Object Source
        {
            get { return GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        protected virtual void DoBinding()
        {
            // WPF returns the same default view for the same collection, so the grouping below
            // also applies to any other binding to that collection.
            ICollectionView cv = CollectionViewSource.GetDefaultView(BitportListViewModel.Instance.BitportCollection);
            PropertyGroupDescription groupDescription = new PropertyGroupDescription("NodeString");
            // Clearing before adding keeps repeated rebinding from stacking duplicate NodeString
            // groupings.
            cv.GroupDescriptions.Clear();
            cv.GroupDescriptions.Add(groupDescription);

            // OneWay to the view, so the list follows changes in the collection and its grouping.
            var bindingObj = new Binding() { Source = cv, Mode = BindingMode.OneWay };
            BindingOperations.SetBinding(this, ListView.ItemsSourceProperty, bindingObj);

            // With three or more items, the second item (index 1) is selected and focused; its
            // container can be null if it hasn't been generated yet, and then only the selection
            // is applied.
            if (this.Items.Count > 2)
            {
                this.Focus();
                this.SelectedIndex = 1;
                var container = this.ItemContainerGenerator.ContainerFromIndex(1) as Control;
                if (container == null) return;
                container.Focus();
            }
        }
        #endregion

        #region GroupStyleProperty

        /// <summary>
        /// Registered under the CLR property name BitPortListGroupStyle, which is the name XAML
        /// sets.
        /// </summary>
        public static readonly DependencyProperty GroupStyleProperty = DependencyProperty.Register("BitPortListGroupStyle", typeof(GroupStyle), typeof(BitPortListView), new UIPropertyMetadata(null));

        /// <summary>
        /// 输入/输出端口视图的分组样式
        /// </summary>
        public GroupStyle BitPortListGroupStyle
        {
            get { return (GroupStyle)GetValue(GroupStyleProperty); }
            set { SetValue(GroupStyleProperty, value); }
        }
        #endregion

        #region 测试属性

        /// <summary>
        /// 打开测试
        /// </summary>
        public bool TestOn
        {
            set
            {
                // False is ignored; true needs at least one selected port and is then forwarded to
                // the view model, which holds the mirrored selection.
                if (value)
                {
                    if (this.SelectedItems.Count == 0)
                    {
                        Log.Warning(Localizer.LS("UI.Controls.BitPort_Unselected", "未选中任何端口"));
                        return;
                    }
                    viewModel.TestOn = value;
                }
            }
        }

        public bool TestOff
        {
            set
            {
                // Same rule as TestOn: nothing is forwarded without a selection.
                if (value)
                {
                    if (this.SelectedItems.Count == 0)
                    {
                        Log.Warning(Localizer.LS("UI.Controls.BitPort_Unselected", "未选中任何端口"));
                        return;
                    }
                    viewModel.TestOff = value;
                }
            }
        }

        /// <summary>
        /// 设置端口界面只读属性
        /// </summary>
        public bool IsReadOnly
        {
            // Falls back to the shared instance if set before OnInitialized created the view model
            // reference.
            set { (viewModel ?? BitportListViewModel.Instance).IsReadOnly = value; }
        }

        /// <summary>
        /// 取消测试
        /// </summary>
        public bool CancelTest
        {
            set
            {
                // Same selection rule as TestOn, forwarded as the view model's CancelTest flag.
                if (value)
                {
                    if (this.SelectedItems.Count == 0)
                    {
                        Log.Warning(Localizer.LS("UI.Controls.BitPort_Unselected", "未选中任何端口"));
                        return;
                    }
                    viewModel.CancelTest = value;
                }
            }
        }

        /// <summary>
        /// 取消全部测试
        /// </summary>
        public bool CancelTestAll
        {
            set
            {
                if (value)
                {
                    // Works on every item in the list, whether selected or not, by calling
                    // Test(null) on each BitPort directly instead of going through the view model.
                    foreach (var item in this.Items)
                    {
                        (item as BitPort).Test(null);
                    }
                }
            }
        }

        /// <summary>
        /// 置位
        /// </summary>
        public bool SetPolarity
        {
            set
            {
                // Same selection rule as TestOn, forwarded as the view model's SetPolarity flag.
                if (value)
                {
                    if (this.SelectedItems.Count == 0)
                    {
                        Log.Warning(Localizer.LS("UI.Controls.BitPort_Unselected", "未选中任何端口"));
                        return;
                    }
                    viewModel.SetPolarity = value;
                }
            }
        }

        /// <summary>
        /// 选择的项目名称
        /// </summary>
        public string SelectedItemName
        {
            get
            {
                // These getters read SelectedItem, the first selected item, and return null or
                // false when nothing is selected.
                if (this.SelectedItem == null) return null;
                return (this.SelectedItem as BitPort).Name;
            }
        }

        /// <summary>
        /// 选择的项目路径
        /// </summary>
        public string SelectedItemPath
        {
            get
            {
                if (this.SelectedItem == null) return null;
                return (this.SelectedItem as BitPort).Path;
            }
        }

        /// <summary>
        /// 选择的项目地址
        /// </summary>
        public string SelectedItemAddress
        {
            get
            {
                if (this.SelectedItem == null) return null;
                return (this.SelectedItem as BitPort).Address;
            }
        }

        /// <summary>
        /// 选择的项目说明
        /// </summary>
        public string SelectedItemDesc
        {
            get
            {
                if (this.SelectedItem == null) return null;
                return (this.SelectedItem as BitPort).Desc;
            }
        }

        /// <summary>
        /// 选择的项目值
        /// </summary>
        public bool SelectedItemValue
        {
            get
            {
                if (this.SelectedItem == null) return false;
                return (this.SelectedItem as BitPort).Value;
            }
        }

        /// <summary>
        /// 选择的输入端口是否启用波形滤波
        /// </summary>
        public bool SelectedItemEnableWaveFilter
        {
            get
            {
                if (this.SelectedItem == null) return false;

                // The value comes from the view model, which holds the mirrored selection; this
                // control only checks that a selection exists.
                return viewModel.SelectedItemEnableWaveFilter;
            }
            set
            {
                if (this.SelectedItem == null) return;

                viewModel.SelectedItemEnableWaveFilter = value;
            }
        }

        /// <summary>
        /// 选择的输入端口的采样间隔
        /// </summary>
        public ushort SelectedItemSamplingInterval
        {
            get
            {
                // Gives 0 when nothing is selected; the setter below ignores writes in that case.
                if (this.SelectedItem == null) return 0;
                return viewModel.SelectedItemSamplingInterval;
            }
            set
            {
                if (this.SelectedItem == null) return;
                viewModel.SelectedItemSamplingInterval = value;
            }
        }

        public bool SetBitPortSampling
        {
            set
            {
                // Runs only for true with at least one selected port, and only the first selected
                // item is checked for being an input port.
                if (!value) return;
                if (this.SelectedItems.Count <= 0)
                {
                    Log.Warning(Localizer.LS("UI.Controls.NeedSelectedBitport", "请选择一个输入端口！"));
                    return;
                }

                if ((this.SelectedItem as BitPort).IsOutBitPort)
                {
                    Log.Warning(Localizer.LS("UI.Controls.NeedSelectedBitport", "请选择一个输入端口！"));
                    return;
                }

                viewModel.SetBitPortSampling = value;
            }
        }

        #endregion
    }
}
