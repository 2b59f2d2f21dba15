/*
 * Shows log rows in a ListView whose items come from a LogViewManager's filtered collection view.
 * It exposes the manager's flag and history filters as bindable properties and can build a
 * built-in context menu. The manager is either looked up by object path through the write-only
 * LogViewManager property or created privately on first read, and only a private one is disposed
 * when the hosting window closes. OnInitialized initializes the manager with DefaultTypes, binds
 * ItemsSource and subscribes to FilterChanged. That handler raises change notifications, writes
 * the current types back to DefaultTypes and refreshes the view; double-clicking a row opens a
 * modal detail window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Interactions;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.Framework;
using System.ComponentModel;
using System.Windows.Data;


namespace Bravevia.Phoenix.UI.Controls
{
    public class LogView : ListView, INotifyPropertyChanged
    {
        /// <summary>
        /// 表示窗口内的对象集合视图。
        /// </summary>
        private ICollectionView view;

        /// <summary>
        /// 窗口。
        /// </summary>
        private Window window;

        /// <summary>
        /// 表示配置日志列表管理对象是否出现错误。
        /// </summary>
        private bool hasError;

        /// <summary>
        /// 表示日志列表管理对象是否为外部管理。
        /// </summary>
        private bool hasExternalManager = true;

        /// <summary>
        /// Stored in each default menu item's Tag so the shared Loaded and Click handlers know
        /// which action the item stands for.
        /// </summary>
        private enum ContextMenuItemType
        {
            Clear,
            ShowInformation,
            ShowWarning,
            ShowError,
            ShowHistory,
            ShowAll,
        }

        /// <summary>
        /// Backing field, read directly by the string-typed LogViewManager setter so it can check
        /// for an existing private manager without the getter creating one.
        /// </summary>
        private LogViewManager manager;
        private LogViewManager logViewManager
        {
            get
            {
                // On the first read, if there is no manager and no earlier lookup error, this
                // builds a private manager and marks it as owned. After an error the getter
                // returns whatever manager is stored, which may be null.
                if (manager == null && !hasError)
                {
                    hasExternalManager = false;
                    return manager = new LogViewManager();
                }

                return manager;
            }

            set
            {
                manager = value;
            }
        }


        /// <summary>
        /// Write-only. Resolves a shared manager by its object path. A private manager created by
        /// an earlier read is disposed and replaced, and the shared one is not treated as owned.
        /// </summary>
        public string LogViewManager
        {
            set
            {
                try
                {
                    // In the designer no lookup is attempted and no error is recorded.
                    if (UIFrames.IsInDesignerMode)
                    {
                        return;
                    }

                    if (string.IsNullOrWhiteSpace(value))
                    {
                        hasError = true;
                        Log.Warning("日志列表管理对象寻址为空！请检查。");
                        return;
                    }

                    // The cast throws if the path resolves to an object of another type, and the
                    // catch below then records the error the same way as for a missing object.
                    var newManager = (LogViewManager)Phoenix.Framework.Phoenix.GetObject(value);
                    if (newManager == null)
                    {
                        hasError = true;
                        Log.Warning(string.Format("日志列表管理对象寻址{0}不存在！请检查。", value));
                        return;
                    }

                    // Disposes only a manager this view created itself, and only when it differs
                    // from the new one, so a shared manager is never disposed here.
                    if (!hasExternalManager && manager != null && manager != newManager)
                    {
                        manager.Dispose();
                    }

                    hasExternalManager = true;
                    logViewManager = newManager;
                }
                catch (Exception ex)
                {
                    hasError = true;
                    Log.Warning(string.Format("日志列表管理对象寻址配置异常！请检查。\n异常信息：{0}", ex.Message));
                }
            }
        }



        /// <summary>
        /// Forwards to the manager's ShowHistory. It reads false, and setting it does nothing, when
        /// no manager can be obtained; a read may create a private manager.
        /// </summary>
        public bool IsShowHistory
        {
            get
            {
                if (logViewManager == null)
                {
                    return false;
                }

                return logViewManager.ShowHistory;

            }

            set
            {
                if (logViewManager == null)
                {
                    return;
                }

                logViewManager.ShowHistory = value;
            }
        }


        /// <summary>
        /// Holds comma-separated flag names such as "Information,Warning", used in OnInitialized to
        /// initialize the manager. After that, RefreshDisplay overwrites it with the manager's
        /// current display types.
        /// </summary>
        public static readonly DependencyProperty DefaultTypesProperty = DependencyProperty.Register("DefaultTypes", typeof(string), typeof(LogView));
        public string DefaultTypes
        {
            get
            {
                return (string)GetValue(DefaultTypesProperty);
            }
            set
            {
                SetValue(DefaultTypesProperty, value);
            }
        }

        public static readonly DependencyProperty MultiLineProperty =
            DependencyProperty.Register("MultiLine", typeof(bool), typeof(LogView), new UIPropertyMetadata(true));
        public bool MultiLine
        {
            get
            {
                return (bool)GetValue(MultiLineProperty);
            }

            set
            {
                SetValue(MultiLineProperty, value);
            }
        }

        /// <summary>
        /// When this is null, ShowDetail gives the detail window a fixed background instead of a
        /// style.
        /// </summary>
        public static readonly DependencyProperty LogDetailWindowStyleProperty =
            DependencyProperty.Register("LogDetailWindowStyle", typeof(Style), typeof(LogView), new UIPropertyMetadata(null));
        public System.Windows.Style LogDetailWindowStyle
        {
            get
            {
                return (Style)GetValue(LogDetailWindowStyleProperty);
            }
            set
            {
                SetValue(LogDetailWindowStyleProperty, value);
            }
        }



        /// <summary>
        /// Write-only trigger: assigning true clears the list through CleanItems, and false is
        /// ignored.
        /// </summary>
        public bool Clean
        {
            set
            {
                if (!value)
                {
                    return;
                }

                CleanItems();
            }
        }

        /// <summary>
        /// These names are matched against LogElement.Flag by the manager's filter, so they must
        /// equal the flags the log records carry.
        /// </summary>
        internal const string informationFlag = "Information";
        /// <summary>
        /// Setting true adds the flag to the manager's display set and false removes it. Either way
        /// the manager raises FilterChanged, which ends in RefreshDisplay.
        /// </summary>
        public bool IsShowInformation
        {
            get
            {
                if (logViewManager == null)
                {
                    return false;
                }

                return logViewManager.IsDisplay(informationFlag);
            }
            set
            {
                if (logViewManager == null)
                {
                    return;
                }

                if (value)
                {
                    logViewManager.AddDisplay(informationFlag);
                    return;
                }

                logViewManager.RemoveDisplay(informationFlag);
            }
        }

        internal const string warnFlag = "Warning";
        public bool IsShowWarning
        {
            get
            {
                if (logViewManager == null)
                {
                    return false;
                }

                return logViewManager.IsDisplay(warnFlag);
            }
            set
            {
                if (logViewManager == null)
                {
                    return;
                }

                if (value)
                {
                    logViewManager.AddDisplay(warnFlag);
                    return;
                }

                logViewManager.RemoveDisplay(warnFlag);
            }
        }

        internal const string errorFlag = "Error";
        public bool IsShowError
        {
            get
            {
                if (logViewManager == null)
                {
                    return false;
                }

                return logViewManager.IsDisplay(errorFlag);
            }

            set
            {
                if (logViewManager == null)
                {
                    return;
                }

                if (value)
                {
                    logViewManager.AddDisplay(errorFlag);
                    return;
                }

                logViewManager.RemoveDisplay(errorFlag);
            }
        }

        /// <summary>
        /// True only when all three standard flags are shown. Setting it writes each flag in turn,
        /// so FilterChanged fires three times and the display refreshes after each one.
        /// </summary>
        public bool IsShowAll
        {
            get
            {
                return IsShowInformation && IsShowWarning && IsShowError;
            }
            set
            {
                if (value)
                {
                    IsShowWarning = true;
                    IsShowError = true;
                    IsShowInformation = true;
                    return;
                }

                IsShowWarning = false;
                IsShowError = false;
                IsShowInformation = false;
            }
        }

        /// <summary>
        /// Scratch value for IsShown: the menu handlers store a flag list here and then read
        /// IsShown to decide an item's check mark.
        /// </summary>
        private string checkingTypes = string.Empty;
        public string CheckingTypes
        {
            get
            {
                return checkingTypes;
            }
            set
            {
                checkingTypes = value;
                OnPropertyChanged("CheckingTypes");
            }
        }

        /// <summary>
        /// True when every comma-separated name in CheckingTypes is displayed, and false for an
        /// empty value or when there is no manager.
        /// </summary>
        public bool IsShown
        {
            get
            {
                return IsContained(CheckingTypes);
            }
        }

        /// <summary>
        /// Write-only toggle: a non-blank value is passed to ChangeFilter, and blank values are
        /// ignored.
        /// </summary>
        public string ExchangedFilter
        {
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    return;
                }
                ChangeFilter(value);
            }
        }

        /// <summary>
        /// Read only in OnInitialized; setting it later neither builds nor removes the menu.
        /// </summary>
        private bool isUseDefaultContextMenu;
        public bool IsUseDefaultContextMenu
        {
            get
            {
                return isUseDefaultContextMenu;
            }
            set
            {
                isUseDefaultContextMenu = value;
                OnPropertyChanged("IsUseDefaultContextMenu");
            }
        }


        public LogView()
        {
            // Lets the theme's default ListView style apply.
            OverridesDefaultStyle = false;
            CheckingTypes = string.Empty;
        }


        /// <summary>
        /// 清除所有记录。
        /// </summary>
        public void CleanItems()
        {
            if (logViewManager == null)
            {
                return;
            }
            // Marks rows as history from the newest down to the first row already marked. With
            // history hidden, the filter then drops all of them, which is how clearing appears;
            // the rows stay in the collection.
            logViewManager.SetHistory();
            // Keeps the cleared rows hidden even if history display was on; this raises
            // FilterChanged again only when the value actually changes.
            IsShowHistory = false;
            Log.SetHistoryID();

        }

        /// <summary>
        /// 返回配置日志列表管理对象类型中是否包含指定参数对象。
        /// </summary>
        /// <param name="type">指定的参数对象。</param>
        public bool IsContained(string type)
        {
            // Blank input returns false, so IsShown is false for an empty CheckingTypes.
            if (logViewManager == null||string.IsNullOrWhiteSpace(type))
            {
                return false;
            }

            return logViewManager.IsDisplay(type);
        }

        /// <summary>
        /// 改变过滤条件。
        /// </summary>
        public void ChangeFilter(string type)
        {
            if (logViewManager == null)
            {
                return;
            }

            // Toggles the names as a group: if every listed name is shown they are all removed,
            // otherwise all are added. For example, with only Error shown,
            // "Information,Warning,Error" adds Information and Warning, leaving all three shown.
            if (logViewManager.IsDisplay(type))
            {
                logViewManager.RemoveDisplay(type);
                return;
            }

            logViewManager.AddDisplay(type);
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Detaches before any dispose, so a shared manager no longer calls back into this
            // closed view.
            logViewManager.FilterChanged -= RefreshDisplay;
            // Only a manager created by this view is disposed, because a shared one may still
            // serve other views.
            if (!hasExternalManager)
            {
                logViewManager.Dispose();
                view = null;
                logViewManager = null;
            }

            if (window != null)
            {
                // Unsubscribing releases the window's reference to this control.
                window.Closed -= Window_Closed;
                window = null;
            }
        }

        private void CreateDefaultContextMenu()
        {
            // Replaces any existing ContextMenu; the order in which items are added is the order
            // they are shown.
            ContextMenu = new ContextMenu();
            var clear = CreateMenuItem(Localizer.LS("UI.Controls.Xaml_ClearLog", "清除日志"), ContextMenuItemType.Clear);
            var showInfomation = CreateMenuItem(Localizer.LS("UI.Controls.Xaml_ShowMessage", "显示信息"), ContextMenuItemType.ShowInformation);
            var showWarning = CreateMenuItem(Localizer.LS("UI.Controls.Xaml_ShowWarning", "显示警告"), ContextMenuItemType.ShowWarning);
            var showError = CreateMenuItem(Localizer.LS("UI.Controls.Xaml_ShowError", "显示错误"), ContextMenuItemType.ShowError);
            var showHistory = CreateMenuItem(Localizer.LS("UI.Controls.Xaml_ShowHistoryLog", "显示过往日志"), ContextMenuItemType.ShowHistory);
            var showAll = CreateMenuItem(Localizer.LS("UI.Controls.Xaml_ShowAllLog", "显示所有日志"), ContextMenuItemType.ShowAll);
            ContextMenu.Items.Add(clear);
            ContextMenu.Items.Add(showInfomation);
            ContextMenu.Items.Add(showWarning);
            ContextMenu.Items.Add(showError);
            ContextMenu.Items.Add(showHistory);
            ContextMenu.Items.Add(showAll);
        }

        private MenuItem CreateMenuItem(string header, ContextMenuItemType t)
        {
            var mi = new MenuItem { Header = header };
            // Every item shares the same two handlers, and the Tag tells them apart.
            mi.Click += mi_Click;
            mi.Loaded += mi_Loaded;
            mi.Tag = t;
            return mi;
        }

        /// <summary>
        /// Recomputes the item's check mark from the manager's state each time the item loads, so
        /// filters changed elsewhere are reflected.
        /// </summary>
        private void mi_Loaded(object sender, RoutedEventArgs e)
        {
            var mi = sender as MenuItem;
            if (mi.Tag == null)
            {
                return;
            }

            // Filter items write their flag list to CheckingTypes and read IsShown. Clear is
            // always unchecked, and ShowHistory mirrors IsShowHistory.
            switch ((ContextMenuItemType)mi.Tag)
            {
                case ContextMenuItemType.Clear:
                mi.IsChecked = false;
                break;
                
                case ContextMenuItemType.ShowError:
                CheckingTypes = errorFlag; 
                if (IsShown)
                {
                    mi.IsChecked = true;
                }
                else
                {
                    mi.IsChecked = false;
                }

                break;
                    
                case ContextMenuItemType.ShowHistory:
                if (IsShowHistory)
                {
                    mi.IsChecked = true;
                }
                else
                {
                    mi.IsChecked = false;
                }
                break;
                
                case ContextMenuItemType.ShowInformation:
                CheckingTypes = informationFlag;
                if (IsShown)
                {
                    mi.IsChecked = true;
                }
                else
                {
                    mi.IsChecked = false;
                }
                break;
               
                
                case ContextMenuItemType.ShowWarning:
                CheckingTypes = warnFlag; 
                if (IsShown)
                {
                    mi.IsChecked = true;
                }
                else
                {
                    mi.IsChecked = false;
                }
                break;


                // Checked only when all three flags are displayed, since IsDisplay requires every
                // listed name.
                case ContextMenuItemType.ShowAll:
                CheckingTypes = "Information,Warning,Error";
                if (IsShown)
                {
                    mi.IsChecked = true;
                }
                else
                {
                    mi.IsChecked = false;
                }
                break;

            }
        }

        private void mi_Click(object sender, RoutedEventArgs e)
        {
            var mi = sender as MenuItem;
            switch ((ContextMenuItemType)mi.Tag)
            {
                case ContextMenuItemType.Clear:
                // Clears through the Clean property, that is, through CleanItems.
                Clean = true;
                break;
                case ContextMenuItemType.ShowError:
                // Toggles the flag first and then re-reads the manager, so the check mark matches
                // the state that results.
                ExchangedFilter = errorFlag; 
                CheckingTypes = errorFlag; 
                if (IsShown)
                {
                    mi.IsChecked = true;
                }
                else
                {
                    mi.IsChecked = false;
                }

                break;
                
                case ContextMenuItemType.ShowHistory:
                // Toggling ShowHistory raises FilterChanged in the manager, and turning it off
                // also re-applies the current-row limit.
                IsShowHistory = !IsShowHistory;
                if (IsShowHistory)
                {
                     mi.IsChecked = true;
                }
                else
                {
                    mi.IsChecked = false;
                }
                break;
                
                case ContextMenuItemType.ShowInformation:
                ExchangedFilter = informationFlag;
                CheckingTypes = informationFlag;  
                if (IsShown)
                {
                    mi.IsChecked = true;
                }
                else
                {
                    mi.IsChecked = false;
                }
                break;
               
                
                case ContextMenuItemType.ShowWarning:
                ExchangedFilter = warnFlag; 
                CheckingTypes = warnFlag;  
                if (IsShown)
                {
                    mi.IsChecked = true;
                }
                else
                {
                    mi.IsChecked = false;
                }
                break;


                case ContextMenuItemType.ShowAll:
                // Because ChangeFilter toggles the whole list, clicking here turns all three flags
                // on when only some are shown, and turns all of them off when all are shown.
                ExchangedFilter = "Information,Warning,Error"; 
                CheckingTypes = "Information,Warning,Error"; 
                if (IsShown)
                {
                    mi.IsChecked = true;
                }
                else
                {
                    mi.IsChecked = false;
                }
                break;

            }
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (ItemContainerGenerator == null)
            {
                return;
            }

            // Acts only when the pointer is over the selected row's container, so a double click
            // on the scrollbar or on empty space opens nothing. With no selection, or no generated
            // container, the result is null.
            var ui = (ItemContainerGenerator.ContainerFromItem(SelectedItem)) as UIElement;
            if(ui != null && ui.IsMouseOver)
            {
                ShowDetail();
            }

        }

        private void ShowDetail()
        {
            var selectedItem = SelectedItem;
            if (selectedItem != null)
            {
                // Items that are not LogElement rows are ignored.
                var log = selectedItem as LogElement;
                if (log == null)
                {
                    return;
                }

                // The hosting window, if there is one, becomes the dialog's owner.
                var owner = Window.GetWindow(this);
                var detail = new LogDetail();
                if(owner!=null)
                {
                    detail.Owner = owner;
                }
                if(LogDetailWindowStyle != null)
                {
                    detail.Style = LogDetailWindowStyle;
                }
                else
                {
                    detail.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFF0F0F0"));
                }
                // Takes the icon of the application's main window.
                detail.Icon = Application.Current.MainWindow.Icon;
                detail.txtTime.Text = log.CreateTime;
                detail.txtFlag.Text = log.Flag;
                detail.txtType.Text = log.Type.ToString();
                detail.txtContent.Text = log.Text;
                detail.txtSource.Text = log.Source;
                // Blocks until the user closes the detail window.
                detail.ShowDialog();
            }
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if(UIFrames.IsInDesignerMode)
            {
                return;
            }

            // Initialization is skipped when no manager is available or DefaultTypes is unset. In
            // that case the list gets no items source, no default menu and no FilterChanged
            // subscription.
            if (logViewManager == null || DefaultTypes == null)
            {
                return;
            }
            // Splits the names on commas, and Initialize trims them. For a shared manager that
            // another view has already initialized, this call changes nothing, so the first view's
            // DefaultTypes apply.
            string[] types = DefaultTypes.Split(',');
            logViewManager.Initialize(types);
            if (IsUseDefaultContextMenu)
            {
                CreateDefaultContextMenu();
            }
            DoBinding();

            // The window lookup is deferred to Loaded priority, after the control is placed in a
            // window. Removing before adding keeps a single Closed subscription.
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded,
            (Action)(() =>
            {
                window = Window.GetWindow(this);
                if (window != null)
                {
                    window.Closed -= Window_Closed;
                    window.Closed += Window_Closed;
                }
            }
            ));

            // Removing before adding keeps one subscription if this runs again for the same
            // manager.
            logViewManager.FilterChanged -= RefreshDisplay;
            logViewManager.FilterChanged += RefreshDisplay;
        }

        /// <summary>
        /// Runs after every change to the flags, the history state or the rows in the manager.
        /// </summary>
        private void RefreshDisplay()
        {
            OnPropertyChanged("IsShowInformation");
            OnPropertyChanged("IsShowWarning");
            OnPropertyChanged("IsShowError");
            OnPropertyChanged("IsShowAll");
            OnPropertyChanged("IsShowHistory");
            // Writes the manager's current display types back into the dependency property, so
            // DefaultTypes reflects the live filter rather than its initial value.
            DefaultTypes =logViewManager.GetDisplayTypes();
            Refresh();
        }

        private void DoBinding()
        {
            // This is the same view on which the manager set its filter, so ItemsSource shows only
            // rows the filter passes.
            view = logViewManager.DefaultView;
            var bind = new Binding();
            bind.Source = view;
            BindingOperations.SetBinding(this, ItemsSourceProperty, bind);
        }

        private void Refresh()
        {
            if (view == null)
            {
                return;
            }
            // Re-runs the filter over all rows. This is needed because changes to the display set
            // or to IsHistoryLog do not re-filter the view on their own.
            view.Refresh();
            // Selects the newest visible row when nothing is selected.
            if ((Items.Count > 0) && (this.SelectedIndex == -1))
                SelectedIndex = 0;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
