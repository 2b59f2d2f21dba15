/*
 * Shows bit port entries from a BitPortViewModel built from the Source string, narrowed by tag,
 * mapping and visibility, and by input or output side. On initialization it adds the optional
 * group style. It then builds the view model at once, or, when Phoenix.GetObject finds nothing for
 * Source yet, queues creation at Loaded dispatcher priority. Creation fills ItemsSource, hooks the
 * application's MajorTimer so every entry raises a Value change each tick while the control is
 * visible, and adds a checkable context menu that toggles IsFilter. Write-only bool properties log
 * the selected path and forward test commands to the view model, and the list's selection is
 * copied into the view model's SelectedItems.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Wood.UI.Controls
{
    public class BitPortView : ListView
    {
        /// <summary>
        /// Registered under the name "BitPortListGroupStyle" to match its CLR wrapper; it is
        /// separate from the GroupStyle collection that ItemsControl already has.
        /// </summary>
        public static readonly DependencyProperty GroupStyleProperty;
        /// <summary>
        /// 0 shows every entry that passes the filters, 1 keeps input ports and input headers, and
        /// 2 keeps output ports and output headers; any other value leaves ItemsSource as it was.
        /// </summary>
        public static readonly DependencyProperty PortModeProperty;

        /// <summary>
        /// Its ToString() is both the key looked up through Phoenix.GetObject and the argument to
        /// the view model constructor.
        /// </summary>
        public static readonly DependencyProperty SourceProperty;
        /// <summary>
        /// Runs once, before the type is first used, and needs Application.Current to exist then,
        /// because it merges the theme dictionary into the application resources.
        /// </summary>
        static BitPortView()
        {
            GroupStyleProperty = DependencyProperty.Register("BitPortListGroupStyle", typeof(GroupStyle), typeof(BitPortView), new UIPropertyMetadata(null));
            PortModeProperty = DependencyProperty.Register("PortMode", typeof(int), typeof(BitPortView), new UIPropertyMetadata(0));

            SourceProperty = DependencyProperty.Register("Source", typeof(object), typeof(BitPortView), new UIPropertyMetadata(null));

            var uriResource = new Uri("pack://application:,,,/Bravevia.Wood.UI.Controls;component/Themes/BitPortViewGeneric.xaml", UriKind.RelativeOrAbsolute);
            Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = uriResource });
        }

        public BitPortViewModel ManagerViewModel { get => managerViewModel; private set => managerViewModel = value; }
        /// <summary>
        /// Attribute values set in XAML are already applied when this runs, so
        /// BitPortListGroupStyle, PortMode and Source can be read here.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // In the designer it returns before any view model or timer work.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;
            if (BitPortListGroupStyle != null)
                this.GroupStyle.Add(BitPortListGroupStyle);

            if (Source == null)
                return;

            object source = null;
            source = Phoenix.Framework.Phoenix.GetObject(Source.ToString());
            // Nothing was found for Source yet, so creation is queued at Loaded priority instead
            // of running now; the queued call does not repeat the lookup.
            if (source == null)
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(CreateViewModel));
            }
            else
            {
                CreateViewModel();
            }

        }
        /// <summary>
        /// An exception anywhere from construction to menu set-up is only logged as a warning, and
        /// the steps after the failing one are skipped.
        /// </summary>
        private void CreateViewModel()
        {
            try
            {
                managerViewModel = new BitPortViewModel(Source.ToString(), BitPortListGroupStyle != null);
                RefreshBitPortList();

                // Subscribes without checking visibility; BitPortView_IsVisibleChanged later
                // removes or restores this handler.
                Runtime.Instance.Application.MajorTimer.Tick += MajorTimer_Tick;
                this.IsVisibleChanged += BitPortView_IsVisibleChanged;

                this.InitContextMenu();
            }
            catch (Exception ex)
            {
                Log.Warning(ex.Message);
            }
        }
        private void InitContextMenu()
        {
            var contextMenu = new ContextMenu();
            // Localizer.LS takes a resource key and the fallback text.
            var showAllPort = CreateMenuItem(Localizer.LS("UI.Controls.ShowAllPort", "显示全部端口"));
            contextMenu.Items.Add(showAllPort);
            this.ContextMenu = contextMenu;
        }
        private MenuItem CreateMenuItem(string header)
        {

            var menuItem = new MenuItem
            {
                Header = header
            };
            // IsChecked starts false while IsFilter starts true, so a checked item means all ports
            // are shown: the first click checks it and sets IsFilter to false.
            menuItem.IsCheckable = true;
            menuItem.Click += (sender, e) =>
            {
                IsFilter = !IsFilter;
                RefreshBitPortList();
            };
            return menuItem;
        }
        /// <summary>
        /// Builds a new collection on every call, so ItemsSource is replaced rather than edited.
        /// With IsFilter off, an entry passes when filterTag is empty, its Tag is empty, or the two
        /// are equal; for example, with filterTag "A", Tag "A" and an empty Tag pass and Tag "B" is
        /// dropped. With IsFilter on, node headers always pass, and port entries also need a
        /// non-empty MappingPortString and IsVisible besides the tag match.
        /// </summary>
        private void RefreshBitPortList()
        {
            var coll = new ObservableCollection<BitPortEntity>();
            if (!IsFilter)
            {
                coll = new ObservableCollection<BitPortEntity>(managerViewModel.BitPortCollection
                                       .Where(x => string.IsNullOrEmpty(filterTag) || string.IsNullOrEmpty(x.Tag) || filterTag == x.Tag));
            }
            else
            {
                coll = new ObservableCollection<BitPortEntity>(managerViewModel.BitPortCollection
               .Where(x => x.IsNode || (!string.IsNullOrEmpty(x.MappingPortString) && x.IsVisible
               && (string.IsNullOrEmpty(filterTag) || string.IsNullOrEmpty(x.Tag) || filterTag == x.Tag))));
            }

            // Mode 1 keeps non-node entries with IsOutBitPort false and nodes with IsOutTitle
            // false; mode 2 keeps the opposite.
            if (PortMode == 0)
            {
                this.ItemsSource = coll;
            }
            else if (PortMode == 1)
            {
                this.ItemsSource = new ObservableCollection<BitPortEntity>(
                    coll.Where(x => x.IsNode == false && x.IsOutBitPort == false || x.IsNode == true && x.IsOutTitle == false).ToList());
            }
            else if (PortMode == 2)
            {
                this.ItemsSource = new ObservableCollection<BitPortEntity>(
                    coll.Where(x => x.IsNode == false && x.IsOutBitPort == true || x.IsNode == true && x.IsOutTitle == true).ToList());
            }
        }
        private string filterTag = string.Empty;
        /// <summary>
        /// Assigning the current value does nothing; any other value rebuilds the list at once.
        /// </summary>
        public string FilterTag
        {
            get
            {
                return filterTag;
            }
            set
            {
                if (filterTag == value)
                    return;
                filterTag = value;
                RefreshBitPortList();
            }
        }
        /// <summary>
        /// With IsFilter off every item passes. An entry whose MappingPorts is null passes before
        /// the other checks. Otherwise it needs a non-empty MappingPortString and IsVisible.
        /// </summary>
        internal bool PredicateFilter(object item)
        {
            if (!this.IsFilter)
                return true;
            var bitPort = (BitPortEntity)item;

            if (bitPort.MappingPorts == null)
            {
                return true;
            }
            if (bitPort == null)
                return false;
            if (string.IsNullOrEmpty(bitPort.MappingPortString))
                return false;

            if (!bitPort.IsVisible)
                return false;

            return true;
        }
        /// <summary>
        /// Removing before adding keeps the handler subscribed once, because -= on a handler that
        /// is not subscribed is a no-op.
        /// </summary>
        private void BitPortView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.IsVisible)
            {
                Runtime.Instance.Application.MajorTimer.Tick -= MajorTimer_Tick;
                Runtime.Instance.Application.MajorTimer.Tick += MajorTimer_Tick;
            }
            else
            {
                Runtime.Instance.Application.MajorTimer.Tick -= MajorTimer_Tick;

            }
        }
        /// <summary>
        /// Goes over the view model's full collection, so entries hidden by the filters are
        /// notified too.
        /// </summary>
        private void MajorTimer_Tick(object sender, EventArgs e)
        {
            foreach (BitPortEntity port in managerViewModel.BitPortCollection)
            {
                port.UpdateChanged();
            }
        }
        /// <summary>
        /// SelectedItems is rebuilt from scratch on each change; an item that is not a
        /// BitPortEntity is added as null.
        /// </summary>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            managerViewModel.SelectedItems.Clear();
            foreach (object item in this.SelectedItems)
            {
                managerViewModel.SelectedItems.Add(item as BitPortEntity);
            }
        }

        /// <summary>
        /// Binds ItemsSource to the default view of the full collection, grouped by NodeString when
        /// a group style is set. When not grouping, it needs more than 2 items and selects index 1;
        /// when grouping, it needs at least one item and selects index 0. If that item's container
        /// is not generated yet, the item is selected but not focused.
        /// </summary>
        protected virtual void DoBinding()
        {
            view = CollectionViewSource.GetDefaultView(managerViewModel.BitPortCollection);
            if (BitPortListGroupStyle != null)
            {
                var groupDescription = new PropertyGroupDescription("NodeString");
                view.GroupDescriptions.Clear();
                view.GroupDescriptions.Add(groupDescription);
            }

            var binding = new Binding
            {
                Source = view,
                Mode = BindingMode.OneWay
            };
            BindingOperations.SetBinding(this, ItemsControl.ItemsSourceProperty, binding);

            var count = 0;
            var index = 0;
            if (!IsGrouping)
            {
                count = 2;
                index = 1;
            }

            if (this.Items.Count > count)
            {
                this.Focus();
                this.SelectedIndex = index;
                var listBoxItem = this.ItemContainerGenerator.ContainerFromIndex(index) as Control;
                if (listBoxItem == null)
                    return;
                listBoxItem.Focus();
            }

        }
        public GroupStyle BitPortListGroupStyle
        {
            get { return (GroupStyle)GetValue(GroupStyleProperty); }
            set { SetValue(GroupStyleProperty, value); }
        }
        public int PortMode
        {
            get { return (int)GetValue(PortModeProperty); }
            set { SetValue(PortModeProperty, value); }
        }
        private ICollectionView view = null;
        private BitPortViewModel managerViewModel = null;
        public object Source
        {
            get
            {
                return GetValue(SourceProperty);
            }
            set
            {
                SetValue(SourceProperty, value);
            }
        }
        /// <summary>
        /// Setting this directly does not rebuild the list; only the menu click and the FilterTag
        /// setter call RefreshBitPortList.
        /// </summary>
        public bool IsFilter { get; set; } = true;
        private Window ownerWindow = null;
        /// <summary>
        /// Caches the first non-null result of Window.GetWindow; a null result is looked up again
        /// on the next get.
        /// </summary>
        internal Window OwnerWindow
        {
            get
            {
                if (ownerWindow == null)
                    ownerWindow = Window.GetWindow(this);
                return ownerWindow;
            }
        }
        /// <summary>
        /// Write-only trigger: any assigned value, even false, logs the selected path and sets
        /// TestOn to true on the view model. TestOff, CancelTest, ExchangePolarity and
        /// CancelTestAll work the same way.
        /// </summary>
        public bool TestOn
        {
            set
            {
                Log.Write("Inner", $"触发BitPortView测试开，当前选中端口为{SelectedItemPath}");
                ManagerViewModel.TestOn = true;
            }
        }
        public bool TestOff
        {
            set
            {
                Log.Write("Inner", $"触发BitPortView测试关，当前选中端口为{SelectedItemPath}");
                ManagerViewModel.TestOff = true;
            }
        }
        public bool CancelTest
        {
            set
            {
                Log.Write("Inner", $"触发BitPortView取消测试，当前选中端口为{SelectedItemPath}");
                ManagerViewModel.CancelTest = true;
            }
        }
        public bool ExchangePolarity
        {
            set
            {
                // The log also records the selected entry's PolarityString, or nothing when no
                // BitPortEntity is selected.
                Log.Write("Inner", $"触发BitPortView更新极性，当前选中端口为{SelectedItemPath}，当前极性为{(this.SelectedItem as BitPortEntity)?.PolarityString}");
                ManagerViewModel.ExchangePolarity = true;
            }
        }
        public bool CancelTestAll
        {
            set
            {
                Log.Write("Inner", $"触发BitPortView取消全部");
                ManagerViewModel.CancelTestAll = true;
            }
        }
        /// <summary>
        /// Unlike the command triggers, this passes the assigned value through.
        /// </summary>
        public bool IsReadOnly
        {
            set
            {
                ManagerViewModel.IsReadOnly = value;
            }
        }
        /// <summary>
        /// Ignores false; hands the owner window to the view model before triggering the update.
        /// </summary>
        public bool UpdateSampleInfo
        {
            set
            {
                if (!value) return;
                ManagerViewModel.OwnerWindow = OwnerWindow;
                ManagerViewModel.UpdateSampleInfo = true;
            }
        }
        /// <summary>
        /// Null when nothing is selected.
        /// </summary>
        public string SelectedItemPath
        {
            get
            {
                if (this.SelectedItem == null)
                {
                    return null;
                }
                return (this.SelectedItem as BitPortEntity).Path;
            }
        }
        public string SelectedItemDesc
        {
            get
            {
                if (this.SelectedItem == null)
                {
                    return null;
                }
                return (this.SelectedItem as BitPortEntity).Desc;
            }
        }
        /// <summary>
        /// False when nothing is selected, otherwise the selected entry's Value.
        /// </summary>
        public bool SelectedItemValue
        {
            get
            {
                if (this.SelectedItem == null)
                {
                    return false;
                }
                return (this.SelectedItem as BitPortEntity).Value;
            }
        }
    }
}
