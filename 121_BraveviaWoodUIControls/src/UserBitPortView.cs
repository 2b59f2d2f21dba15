/*
 * Lists the entries of UserBitPortViewModel.UserBitPortCollection, with the same timer,
 * visibility, context menu, selection copying and command forwarding as BitPortView, but without
 * Source, PortMode or tag filtering. The view model is created at once in OnInitialized.
 * ItemsSource is the view model's collection itself, and the IsFilter rule is applied through
 * Items.Filter instead of by copying. Write-only bool properties log the selected path and send
 * test commands to the view model.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Wood.UI.Controls
{
    public class UserBitPortView : ListView
    {
        public static readonly DependencyProperty GroupStyleProperty;
        static UserBitPortView()
        {
            // Uses the same registered name as BitPortView, which is allowed because the owner
            // types differ.
            GroupStyleProperty = DependencyProperty.Register("BitPortListGroupStyle", typeof(GroupStyle), typeof(UserBitPortView), new UIPropertyMetadata(null));
            // Merges the same theme dictionary URI that BitPortView merges.
            var uriResource = new Uri("pack://application:,,,/Bravevia.Wood.UI.Controls;component/Themes/BitPortViewGeneric.xaml", UriKind.RelativeOrAbsolute);
            Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = uriResource });
        }
        public UserBitPortViewModel ManagerViewModel { get => managerViewModel; private set => managerViewModel = value; }
        /// <summary>
        /// No lookup or deferral: the view model is created during initialization, after the
        /// optional group style is added.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (DesignerProperties.GetIsInDesignMode(this))
                return;
            if (BitPortListGroupStyle != null)
            {
                this.GroupStyle.Add(BitPortListGroupStyle);
            }
            this.CreateViewModel();
        }
        private void CreateViewModel()
        {
            try
            {
                // The constructor only receives whether a group style is in use.
                managerViewModel = new UserBitPortViewModel(BitPortListGroupStyle != null);
                RefreshBitPortList();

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
            menuItem.IsCheckable = true;
            // Each click flips IsFilter and reruns the filter; a checked item means all ports are
            // shown, since IsFilter starts true and IsChecked starts false.
            menuItem.Click += (sender, e) =>
            {
                IsFilter = !IsFilter;
                RefreshBitPortList();
            };
            return menuItem;
        }
        /// <summary>
        /// Assigns the view model's collection itself, not a copy. Refresh is needed after IsFilter
        /// changes, because the filter delegate stays the same and would not otherwise be
        /// re-evaluated.
        /// </summary>
        private void RefreshBitPortList()
        {
            var coll = new ObservableCollection<UserBitPortEntity>();
            coll = managerViewModel.UserBitPortCollection;
            this.ItemsSource = coll;
            this.Items.Filter = PredicateFilter;
            this.Items.Refresh();
        }
        /// <summary>
        /// With IsFilter off every item passes; otherwise only entries with IsVisible true pass.
        /// IsVisible raises no change notification, so a new value takes effect on the next
        /// refresh.
        /// </summary>
        internal bool PredicateFilter(object item)
        {
            if (!this.IsFilter)
                return true;
            var bitPort = (UserBitPortEntity)item;
            if (bitPort == null)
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
        /// Notifies every entry in the view model's collection, including those the filter hides.
        /// </summary>
        private void MajorTimer_Tick(object sender, EventArgs e)
        {
            foreach (UserBitPortEntity port in managerViewModel.UserBitPortCollection)
            {
                port.UpdateChanged();
            }
        }
        /// <summary>
        /// SelectedItems is rebuilt on each change; an item that is not a UserBitPortEntity is
        /// added as null.
        /// </summary>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            managerViewModel.SelectedItems.Clear();
            foreach (object item in this.SelectedItems)
            {
                managerViewModel.SelectedItems.Add(item as UserBitPortEntity);
            }
        }

        /// <summary>
        /// Binds ItemsSource to the default view of the collection, grouped by NodeString when a
        /// group style is set. When not grouping, it needs more than 2 items and selects index 1;
        /// when grouping, it needs at least one item and selects index 0. An item without a
        /// generated container is selected but not focused.
        /// </summary>
        protected virtual void DoBinding()
        {
            view = CollectionViewSource.GetDefaultView(managerViewModel.UserBitPortCollection);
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
                {
                    return;
                }
                listBoxItem.Focus();
            }

        }
        public GroupStyle BitPortListGroupStyle
        {
            get { return (GroupStyle)GetValue(GroupStyleProperty); }
            set { SetValue(GroupStyleProperty, value); }
        }
        private ICollectionView view = null;
        private UserBitPortViewModel managerViewModel = null;
        /// <summary>
        /// Setting this directly does not reapply the filter; only the menu click calls
        /// RefreshBitPortList.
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
        /// Write-only trigger: any value, even false, logs the selected path and sets TestOn to
        /// true on the view model. TestOff, CancelTest and CancelTestAll work the same way.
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
        public bool CancelTestAll
        {
            set
            {
                Log.Write("Inner", $"触发BitPortView取消全部");
                ManagerViewModel.CancelTestAll = true;
            }
        }
        /// <summary>
        /// Null when nothing is selected; SelectedItemDesc behaves the same.
        /// </summary>
        public string SelectedItemPath
        {
            get
            {
                if (this.SelectedItem == null)
                {
                    return null;
                }
                return (this.SelectedItem as UserBitPortEntity).Path;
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
                return (this.SelectedItem as UserBitPortEntity).Desc;
            }
        }
        /// <summary>
        /// False when nothing is selected, otherwise the entry's Value, which is read from Phoenix
        /// on each get.
        /// </summary>
        public bool SelectedItemValue
        {
            get
            {
                if (this.SelectedItem == null)
                {
                    return false;
                }
                return (this.SelectedItem as UserBitPortEntity).Value;
            }
        }
    }
}
