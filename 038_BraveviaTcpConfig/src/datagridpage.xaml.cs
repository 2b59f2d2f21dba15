/*
 * Shows stored log records in a WPF data grid and exposes setter-only properties that act as
 * commands for loading, querying and clearing them. Records come from the LogDataHelper created in
 * the constructor. Each load replaces LogDatas, rebinds it as the grid's ItemsSource and raises
 * PropertyChanged. Clear deletes through ClearData and then reloads through LoadOrRefresh, which
 * reloads only when the database row count has changed. Grid selection is mirrored into
 * SelectItem, and which columns are visible, and in what order, comes from a fixed list.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.Framework;
using Bravevia.Tcp;

namespace Bravevia.TcpConfig
{
    /// <summary>
    /// DataGridPage.xaml 的交互逻辑
    /// </summary>
    public partial class DataGridPage : UserControl, INotifyPropertyChanged
    {
        public DataGridPage()
        {
            InitializeComponent();

            // Created before SetVisibleColumns and the handler hookup, because every load, clear
            // and size query below reads through this instance.
            DataServiceInstance = new LogDataHelper(0);

            SetVisibleColumns();

            gridLogParas.SelectedCellsChanged += Grid_SelectedCellsChanged;
        }

        private void Grid_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            // Anything other than a LogData, including having no selection, resets SelectItem to a
            // new empty record, so this handler never leaves SelectItem null.
            if (this.gridLogParas.SelectedItem is LogData)
            {
                this.SelectItem = this.gridLogParas.SelectedItem as LogData;
            }
            else
            {
                this.SelectItem = new LogData();
            }
        }


        public ObservableCollection<LogData> LogDatas
        {
            get { return logDatas; }
            set
            {
                logDatas = value;
                OnPropertyChanged("LogDatas");
            }
        }

        public LogDataHelper DataServiceInstance { get; set; } = null;
        [NoCache]
        public LogData SelectItem { get; set; } = new LogData();


        public int PageSize { get; set; } = 20;
        public bool ExportResult { get; private set; } = true;


        ObservableCollection<LogData> logDatas = new ObservableCollection<LogData>();
        private readonly string[] VISIBLE_COLUMN_SPLITOR = new string[] { ";" };

        public bool IsEmpty
        {
            // True when the collection is null or has no items.
            get { return LogDatas == null || !LogDatas.Any(); }
        }
        public int Count
        {
            get { return LogDatas.Count; }
        }

        /// <summary>
        /// Holds the row count from the last reload; LoadOrRefresh compares against it to skip
        /// reloading unchanged data.
        /// </summary>
        double refreshCount = 0;
        public bool LoadOrRefresh
        {
            set
            {
                if (value)
                {
                    int nowCount = DataServiceInstance.GetDbCount();
                    // Example: if the database held 50 rows at the last reload and still holds 50,
                    // nothing happens; at 48 rows the new count is stored and the grid reloads.
                    if (nowCount == refreshCount)return;
                    refreshCount = nowCount;
                    var dtStart = new DatePicker();
                    var dtEnd = new DatePicker();
                    var now = DateTime.Now;
                    dtStart.SelectedDate = now.AddDays(DEFAULT_DAYS_BEFORE);
                    dtEnd.SelectedDate = now;
                    LoadOrRefreshDataSource(dtStart, dtEnd);
                }
            }
        }

        public double DbSize
        {
            get
            {
                return DataServiceInstance.DbHelperInstance.DbSize;
            }
        }

        public const int DEFAULT_DAYS_BEFORE = -10;
        public void LoadOrRefreshDataSource(DatePicker dtStart = null, DatePicker dtEnd = null)
        {
            var startDate = dtStart?.SelectedDate ?? DateTime.Now;
            var endDate = dtEnd?.SelectedDate ?? DateTime.Now.AddDays(DEFAULT_DAYS_BEFORE);
            // Loads the full DateTime range with an empty name, then rebinds the grid and
            // refreshes it.
            LogDatas = DataServiceInstance.Load(string.Empty, DateTime.MinValue, DateTime.MaxValue);
            gridLogParas.ItemsSource = LogDatas;
            gridLogParas.Items.Refresh();
        }

        public string QueryAll
        {
            set
            {
                Query(null, DateTime.MinValue, DateTime.MaxValue, "");
            }
        }

        public bool ClearAll
        {
            set
            {
                if (!value) return;
                // Passes the date one day after the current time to Clear.
                Clear(DateTime.Now.AddDays(1));
            }
        }

        internal void Query(string name, DateTime start, DateTime end, string status = "")
        {
            LogDatas = DataServiceInstance.Load(null, start, end);
            gridLogParas.ItemsSource = LogDatas;
        }

        internal int Clear(DateTime selectedDate)
        {
            var count = 0;
            bool showTips = false;
            count = DataServiceInstance.ClearData(selectedDate);
            // Reloads after clearing, but only if the row count differs from the one recorded at
            // the last reload.
            LoadOrRefresh = true;
            return count;
        }

        internal void SetVisibleColumns()
        {
            var visibleSets = visibleColumns;
            var columns = gridLogParas.Columns;
            foreach (var column in columns)
            {
                // A column's position in visibleColumns becomes its DisplayIndex, so CreateTime at
                // index 1 shows second; columns whose SortMemberPath is not in the list are
                // hidden.
                var index = Array.IndexOf(visibleSets, column.SortMemberPath);
                if (index >= 0)
                {
                    column.Visibility = Visibility.Visible;
                    column.DisplayIndex = index;
                }
                else
                {
                    column.Visibility = Visibility.Hidden;
                }
            }
        }

        public string[] GetVisibleColumns()
        {
            return visibleColumns;
        }

        private void GridLogParas_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Builds the database structure when the database file does not exist yet, so the
            // first load has something to read.
            if (!System.IO.File.Exists(DataServiceInstance.DbHelperInstance.DbPath)) 
                CLogHelper.InsTance.IniDbStructure();

            LogDatas = DataServiceInstance.Load(null, DateTime.MinValue, DateTime.MaxValue);
            gridLogParas.ItemsSource = LogDatas;
        }

        readonly string[] visibleColumns = new string[] { "ID", "CreateTime", "Text" };

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            this.gridLogParas.UnselectAll();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Only the LogDatas setter calls this, so bindings on the other properties get no change
        /// notifications.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
