/*
 * Backs the log viewer. It loads log records when the configured log file exists, wraps them in a
 * filtered collection view, and keeps four show-flags, the per-flag filter entries and that view
 * in step. Setting a show-flag refreshes the view and copies the value onto the matching filter
 * entry; the checked and unchecked commands go the other way by setting the show-flag. A static
 * path-change event from SettingWindowViewModel redirects the global log path and the SQLite
 * connection, then reloads. Dispose detaches that static handler.
 */
using Log.AddIn.DAL;
using Log.AddIn.Helper;
using Log.AddIn.Model;
using GalaSoft.MvvmLight;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using System.IO;
using System.Windows;

namespace Log.AddIn.ViewModel
{
    public class LogViewModel : ViewModelBase,IDisposable
    {
        public LogViewModel()
        {
            InitParams();
            // The event is static, so this subscription keeps the instance reachable from
            // SettingWindowViewModel until Dispose removes it.
            SettingWindowViewModel.LogFilePathChanged += new EventHandler(LogFilePathChanged);
        }


        ~LogViewModel()
        {
            Dispose();
        }

        private ObservableCollection<LogModel> logs;

        public ObservableCollection<LogModel> Logs
        {
            get { return logs; }
            set { logs = value; }
        }

        private ObservableCollection<FilterViewModel> filters;

        public ObservableCollection<FilterViewModel> Filters
        {
            get { return filters; }
            set { filters = value; }
        }

        private EnumModel currentSelectFilter;

        public EnumModel CurrentSelectFilter
        {
            get { return currentSelectFilter; }
            set { currentSelectFilter = value; }
        }

        private CollectionViewSource logsViewSource;

        public CollectionViewSource LogsViewSource
        {
            get { return logsViewSource; }
            set { logsViewSource = value; }
        }

        /// <summary>
        /// A new view is created each time InitLogsView runs; the setter raises change notification
        /// so bindings switch to the new view.
        /// </summary>
        private ICollectionView logsCollectionView;

        public ICollectionView LogsCollectionView
        {
            get { return logsCollectionView; }
            set { logsCollectionView = value; RaisePropertyChanged(() => this.LogsCollectionView); }
        }

        private bool showErrorLog;
        /// <summary>
        /// 是否显示错误日志
        /// </summary>
        public bool ShowErrorLog
        {
            get { return showErrorLog; }
            // The field is set before Refresh so LogsFilter reads the new value. Refresh needs
            // LogsCollectionView to exist, which is why InitLogsView runs before
            // InitFilterCondition.
            set { showErrorLog = value; RaisePropertyChanged(() => this.ShowErrorLog); this.LogsCollectionView.Refresh(); SetFilterState(EFlagType.Error, value); }
        }
        private bool showWarningLog;
        /// <summary>
        /// 是否显示警告日志
        /// </summary>
        public bool ShowWarningLog
        {
            get { return showWarningLog; }
            set { showWarningLog = value; RaisePropertyChanged(() => this.ShowWarningLog); this.LogsCollectionView.Refresh(); SetFilterState(EFlagType.Warning, value); }
        }
        private bool showInformationLog;
        /// <summary>
        /// 是否显示信息日志
        /// </summary>
        public bool ShowInformationLog
        {
            get { return showInformationLog; }
            set { showInformationLog = value; RaisePropertyChanged(() => this.ShowInformationLog); this.LogsCollectionView.Refresh(); SetFilterState(EFlagType.Information, value); }
        }
        private bool showInnerLog;
        /// <summary>
        /// 是否显示内部日志
        /// </summary>
        public bool ShowInnerLog
        {
            get { return showInnerLog; }
            set { showInnerLog = value; RaisePropertyChanged(() => this.ShowInnerLog); this.LogsCollectionView.Refresh(); SetFilterState(EFlagType.Inner, value); }
        }

        private string logFilePath;

        public string LogFilePath
        {
            get { return logFilePath; }
            set { logFilePath = value; RaisePropertyChanged(() => this.LogFilePath); }
        }

        private ICommand refreshCommand;

        public ICommand RefreshCommand
        {
            // Created on first read and reused afterwards.
            get { return refreshCommand ?? (refreshCommand = new RelayCommand(RefreshSetting)); }
            set { refreshCommand = value; }
        }

        private ICommand checkedCommand;

        public ICommand CheckedCommand
        {
            get
            {
                // The command parameter is expected to be the FilterViewModel whose check state
                // changed.
                return checkedCommand ?? (checkedCommand = new RelayCommand<object>(x =>
                {
                    Checked(x);
                }));
            }
            set { checkedCommand = value; }
        }

        private ICommand uncheckedCommand;

        public ICommand UncheckedCommand
        {
            get
            {
                return uncheckedCommand ?? (uncheckedCommand = new RelayCommand<object>(x =>
                {
                    Unchecked(x);
                }));
            }
            set { uncheckedCommand = value; }
        }

        /// <summary>
        /// 获取日志集合
        /// </summary>
        /// <returns></returns>
        private ObservableCollection<LogModel> GetLogs()
        {
            return new LogDAL().GetLogs();
        }

        /// <summary>
        /// 初始化参数
        /// </summary>
        private void InitParams()
        {
            // Order matters. The path decides whether records are loaded, and the view must wrap
            // Logs before the show-flag setters call Refresh. Filters is built last, so the
            // SetFilterState calls made during InitFilterCondition find no Filters yet and do
            // nothing; the new entries start checked anyway.
            InitLogFilePath();

            InitLogs();

            InitLogsView();

            InitFilterCondition();

            InitFilters();
        }

        private void InitLogFilePath()
        {
            // Reads the static path shared with SettingWindowViewModel.
            LogFilePath = SettingWindowViewModel.LogFilePathProperty;
        }

        /// <summary>
        /// 初始化日志
        /// </summary>
        private void InitLogs()
        {
            // A missing file yields an empty collection without calling the data layer.
            if (File.Exists(LogFilePath))
                Logs = GetLogs();
            else
                Logs = new ObservableCollection<LogModel>();
        }

        /// <summary>
        /// 初始化筛选条件
        /// </summary>
        private void InitFilterCondition()
        {
            ShowErrorLog = true;
            ShowWarningLog = true;
            ShowInformationLog = true;
            ShowInnerLog = true;
        }

        private void InitLogsView()
        {
            LogsViewSource = new CollectionViewSource();
            // The CollectionViewSource's Source is bound to whichever Logs collection is current,
            // so after a reload the view wraps the new records.
            Binding binding = new Binding() { Source = Logs };
            BindingOperations.SetBinding(LogsViewSource, CollectionViewSource.SourceProperty, binding);
            LogsCollectionView = LogsViewSource.View;
            // The filter goes on the freshly created view. Each Refresh re-evaluates every item
            // against the current show-flags.
            LogsCollectionView.Filter = new System.Predicate<object>(LogsFilter);
        }

        /// <summary>
        /// 筛选条件
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private bool LogsFilter(object item)
        {
            // Items that are not a LogModel are hidden. A record shows when its Flag text equals
            // the name of an enabled EFlagType member, compared case-sensitively. For example,
            // Flag "Warning" shows only while ShowWarningLog is true, and any other flag text is
            // always hidden.
            var log = item as LogModel;
            if (log == null)
                return false;

            if (ShowErrorLog && log.Flag == EFlagType.Error.ToString())
                return true;
            if (ShowInformationLog && log.Flag == EFlagType.Information.ToString())
                return true;
            if (ShowWarningLog && log.Flag == EFlagType.Warning.ToString())
                return true;
            if (ShowInnerLog && log.Flag == EFlagType.Inner.ToString())
                return true;
            return false;
        }

        /// <summary>
        /// 初始化筛选项
        /// </summary>
        private void InitFilters()
        {
            Filters = GetFilters();
        }

        /// <summary>
        /// 获取筛选项
        /// </summary>
        /// <returns></returns>
        private ObservableCollection<FilterViewModel> GetFilters()
        {
            ObservableCollection<FilterViewModel> filters = new ObservableCollection<FilterViewModel>();
            // Builds one entry per EFlagType member returned by EnumHelper; a null or empty result
            // leaves Filters empty. Every entry starts checked, matching the show-flags set in
            // InitFilterCondition.
            var enumModels = EnumHelper.EnumToObservableCollection<EFlagType>();
            if (enumModels != null && enumModels.Count > 0)
            {
                foreach (var enumModel in enumModels)
                {
                    filters.Add(new FilterViewModel() { Filter = enumModel, IsChecked = true });
                }
            }
            return filters;
        }

        /// <summary>
        /// 设置筛选状态
        /// </summary>
        /// <param name="flagType"></param>
        /// <param name="ischecked"></param>
        private void SetFilterState(EFlagType flagType, bool ischecked)
        {
            if (Filters != null)
            {
                // Matches on the integer enum value. If no entry matches, nothing changes;
                // otherwise setting IsChecked raises change notification so the check box follows
                // the flag.
                var currentFilter = Filters.FirstOrDefault(x => x.Filter.EnumValue == PublicFunction.IntParse(flagType));
                if (currentFilter != null)
                {
                    currentFilter.IsChecked = ischecked;
                }
            }
        }

        /// <summary>
        /// 刷新设置
        /// </summary>
        private void RefreshSetting()
        {
            // Reloads from the current LogFilePath and rebuilds the view. The show-flags keep
            // their values, and the new view's filter reads them, so the filter selection survives
            // the reload.
            InitLogs();
            InitLogsView();
        }

        private void Checked(object sender)
        {
            // The parameter is used without a null check, so it must be a FilterViewModel. The
            // integer value is cast back to EFlagType, and values outside the four cases return
            // without any change.
            var sendfilter = sender as FilterViewModel;

            var flagType = (EFlagType)sendfilter.Filter.EnumValue;
            switch (flagType)
            {
                case EFlagType.Error:
                    {
                        ShowErrorLog = true;
                    }
                    break;
                case EFlagType.Warning:
                    {
                        ShowWarningLog = true;
                    }
                    break;
                case EFlagType.Information:
                    {
                        ShowInformationLog = true;
                    }
                    break;
                case EFlagType.Inner:
                    {
                        ShowInnerLog = true;
                    }
                    break;
                default:
                    return;
            }
        }

        private void Unchecked(object sender)
        {
            // Mirror of Checked: clearing a show-flag refreshes the view and unchecks the matching
            // filter entry.
            var sendfilter = sender as FilterViewModel;
            var flagType = (EFlagType)sendfilter.Filter.EnumValue;
            switch (flagType)
            {
                case EFlagType.Error:
                    {
                        ShowErrorLog = false;
                    }
                    break;
                case EFlagType.Warning:
                    {
                        ShowWarningLog = false;
                    }
                    break;
                case EFlagType.Information:
                    {
                        ShowInformationLog = false;
                    }
                    break;
                case EFlagType.Inner:
                    {
                        ShowInnerLog = false;
                    }
                    break;
                default:
                    return;
            }
        }

        private void LogFilePathChanged(object obj, EventArgs args)
        {
            // The new path is read from SettingWindowViewModel first, then copied into
            // ConfigHelper and the SQLite connection string. Only after that does RefreshSetting
            // run its File.Exists check and reload.
            InitLogFilePath();
            ConfigHelper.LogFilePath = this.LogFilePath;
            SqliteHelper.Connection = SqliteHelper.FormatConnect(this.LogFilePath);
            RefreshSetting();
        }

        protected virtual void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                // Removing the handler drops the static event's reference to this instance.
                SettingWindowViewModel.LogFilePathChanged -= LogFilePathChanged;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            // SuppressFinalize stops the finalizer from running Dispose again.
            GC.SuppressFinalize(this);
        }
    }
}
