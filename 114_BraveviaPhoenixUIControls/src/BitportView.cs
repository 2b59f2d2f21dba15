/*
 * A ListView that shows the bit ports of the BitPortManager named by its Source property. On
 * initialization it builds a BitPortViewModel, either immediately or deferred to Loaded priority
 * if the object is not yet resolvable. It then binds ItemsSource to the collection's default view,
 * groups rows by NodeString when a group style is supplied, and sets a row filter that a
 * context-menu toggle can switch off. While the control is visible, each MajorTimer tick refreshes
 * every entity in place. Selection changes are copied into the view model, and the write-only
 * command properties log the action and forward it there.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.UI.Controls
{
    public class BitPortView:ListView
    {
        #region Fields

        /// <summary>
        /// Registered under the name "BitPortListGroupStyle", matching its CLR wrapper below; when
        /// it is non-null, the list groups rows instead of showing header rows.
        /// </summary>
        public static readonly DependencyProperty GroupStyleProperty =DependencyProperty.Register("BitPortListGroupStyle", typeof(GroupStyle), typeof(BitPortView), new UIPropertyMetadata(null));

        /// <summary>
        /// Holds the framework path of the BitPortManager to show; its ToString result is resolved
        /// when the control initializes.
        /// </summary>
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(object), typeof(BitPortView), new UIPropertyMetadata(null));

        private ICollectionView view;
        private BitPortViewModel managerViewModel;
        private Window ownerWindow;

        #endregion

        #region Struct

        public BitPortView()
            : base()
        {
        }

        #endregion

        #region Public Property
        public BitPortViewModel ManagerViewModel
        {
            get { return managerViewModel; }
            private set { managerViewModel = value; }
        }

        #endregion

        #region Override

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // In the designer nothing is resolved or bound.
            if(DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            if (this.BitPortListGroupStyle != null)
            {
                this.GroupStyle.Add(this.BitPortListGroupStyle);
            }
            // Without a Source the control stays empty.
            if (Source == null)
            {
                return;
            }
            // If the object cannot be resolved yet, creation is queued at Loaded priority on the
            // dispatcher, giving it a chance to appear before the view model's constructor would
            // throw.
            if (Phoenix.Framework.Phoenix.GetObject(Source.ToString()) == null)
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(this.CreateViewModel));
                return;
            }
            this.CreateViewModel();
        }

        private void CreateViewModel()
        {
            try
            {
                // Grouping is requested whenever a group style was supplied, so the view model
                // then leaves out header rows.
                managerViewModel = new BitPortViewModel(this.Source.ToString(), this.BitPortListGroupStyle != null);
                this.DoBinding();
                Runtime.Instance.Application.MajorTimer.Tick += MajorTimer_Tick;
                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(BitPortView_IsVisibleChanged);
                // Set after DoBinding, because DoBinding is what creates the collection view.
                view.Filter = PredicateFilter;
                this.ContextMenu=new ContextMenu();
                var showAll = CreateMenuItem(Localizer.LS("UI.Controls.ShowAllPort" , "显示全部端口"));
                this.ContextMenu.Items.Add(showAll);
            }
            catch (Exception ex)
            {
                LogService.Log.Warning(ex.Message);
            }
        }

        /// <summary>
        /// When filtering is on, only bit port entities that have at least one mapping port and are
        /// visible are shown; when it is off, every item passes.
        /// </summary>
        internal bool PredicateFilter(object item)
        {
            if(!IsFilter)
            {
                return true;
            }
            var bitport = item as BitPortEntity;
            if (bitport == null)
            {
                return false;
            }
            if(string.IsNullOrEmpty(bitport.MappingPortString))
            {
                return false;
            }
            if(!bitport.IsVisible)
            {
               return false;
            }
            return true;
        }

        /// <summary>
        /// Starts true, so rows are filtered until the menu toggle turns filtering off.
        /// </summary>
        public bool IsFilter { get; set; } = true;

        private MenuItem CreateMenuItem(string header)
        {
            var mi = new MenuItem() {
                Header = header,
                IsCheckable = true,
                IsChecked = false,
            };
            
            mi.Click += mi_Click;
            return mi;
        }

        void mi_Click(object sender, RoutedEventArgs e)
        {
            IsFilter = !IsFilter;
            // The collection view must be refreshed for the filter change to take effect on rows
            // already shown.
            this.view.Refresh();
        }
        void BitPortView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.IsVisible)
            {
                // Removing the handler before adding it keeps a single subscription when the
                // control becomes visible again, since it is already subscribed at creation.
                Runtime.Instance.Application.MajorTimer.Tick -= MajorTimer_Tick; 
                Runtime.Instance.Application.MajorTimer.Tick += MajorTimer_Tick;
                return;
            }
            Runtime.Instance.Application.MajorTimer.Tick -= MajorTimer_Tick;
        }

        void MajorTimer_Tick(object sender, EventArgs e)
        {
            // Raises change notifications on every row, refreshing bound values without rebuilding
            // the collection.
            foreach(var item in managerViewModel.BitPortCollection)
            {
                item.UpdateChanged();
            }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            // The view model's list is rebuilt from the control's full selection each time, so the
            // two stay in the same order.
            managerViewModel.SelectedItems.Clear();
            foreach (var item in this.SelectedItems)
            {
                managerViewModel.SelectedItems.Add(item as BitPortEntity); 
            }
        }

        #endregion

        #region Protected Method

        protected virtual void DoBinding()
        {
            this.view = CollectionViewSource.GetDefaultView(managerViewModel.BitPortCollection);
            // With a group style, rows are grouped by NodeString, which holds the input or output
            // label of each entity.
            if (this.BitPortListGroupStyle != null)
            {
                var pgd = new PropertyGroupDescription("NodeString");
                view.GroupDescriptions.Clear();
                view.GroupDescriptions.Add(pgd);
            }
            
            var binding = new Binding()
            {
                Source = view,
                Mode = BindingMode.OneWay,
            };
            BindingOperations.SetBinding(this, ListView.ItemsSourceProperty, binding);
            int needidex = 0;
            int selectindex = 0;
            // IsGrouping here is the ListView's own flag. Without grouping, index 0 is the input
            // header, so the first real port at index 1 is selected, and only if there are at
            // least three items. With grouping, index 0 is selected when any item exists.
            if (!this.IsGrouping)
            {
                needidex = 2;
                selectindex = 1;
            }
            if (this.Items.Count > needidex)
            {
                this.Focus();
                this.SelectedIndex = selectindex;
                var cont = (this.ItemContainerGenerator.ContainerFromIndex(selectindex)) as Control;
                // The row container may not be generated yet; then the selection stands but focus
                // stays on the list.
                if (cont == null)
                {
                    return;
                }
                cont.Focus();
            }
        }

        #endregion

        #region Public Property

        public GroupStyle BitPortListGroupStyle
        {
            get
            {
                return (GroupStyle)GetValue(GroupStyleProperty);
            }
            set
            {
                SetValue(GroupStyleProperty, value);
            }
        }

        public object Source
        {
            get
            {
                return this.GetValue(SourceProperty);
            }
            set
            {
                SetValue(SourceProperty, value);
            }
        }

        #endregion

        internal Window OwnerWindow
        {
            get
            {
                // Resolved once from the visual tree on first use, then cached.
                if (ownerWindow == null)
                {
                    ownerWindow = Window.GetWindow(this);
                }
                return ownerWindow;
            }
        }

        public bool TestOn
        {
            set
            {
                // Each command logs the current selection on the "Inner" channel before forwarding
                // to the view model; the assigned value itself is ignored.
                Log.Write("Inner", string.Format("触发BitPortView测试开，当前选中端口为{0}", this.SelectedItemPath));
                ManagerViewModel.TestOn = true;
            }
        }

        public bool TestOff
        {
            set
            {
                Log.Write("Inner", string.Format("触发BitPortView测试关，当前选中端口为{0}", this.SelectedItemPath));
                ManagerViewModel.TestOff = true;
            }
        }

        public bool CancelTest
        {
            set
            {
                Log.Write("Inner", string.Format("触发BitPortView取消测试，当前选中端口为{0}", this.SelectedItemPath));
                ManagerViewModel.CancelTest = true;
            }
        }

        public bool ExchangePolarity
        {
            set
            {
                Log.Write("Inner", string.Format("触发BitPortView更新极性，当前选中端口为{0}，当前极性为{1}", this.SelectedItemPath,(this.SelectedItem as BitPortEntity)?.PolarityString));
                ManagerViewModel.ExchangePolarity = true;
            }
        }

        public bool CancelTestAll
        {
            set
            {
                Log.Write("Inner", string.Format("触发BitPortView取消全部"));
                ManagerViewModel.CancelTestAll = true;
            }
        }

        public bool IsReadOnly
        {
            set
            {
                ManagerViewModel.IsReadOnly = value;
            }
        }

        public bool UpdateSampleInfo
        {
            set
            {
                if (!value)
                {
                    return;
                }
                // The owner window is handed over first, so the dialog the view model opens is
                // owned by this control's window.
                ManagerViewModel.OwnerWindow = this.OwnerWindow;
                ManagerViewModel.UpdateSampleInfo = true;
            }
        }

        /// <summary>
        /// 选中的端口的寻址名
        /// </summary>
        public string SelectedItemPath
        {
            get
            {
                if (this.SelectedItem == null)
                {
                    return null;
                }
                // Uses an "as" cast, so a selected item that is not a BitPortEntity is not cast
                // directly to the entity type.
                return (this.SelectedItem as BitPortEntity).Path;
            }
        }

        /// <summary>
        /// 选中端口的 描述名
        /// </summary>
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
        /// 选中端口的 值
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
