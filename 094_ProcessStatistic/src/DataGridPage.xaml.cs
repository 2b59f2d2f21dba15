using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NPOI.XSSF.UserModel;
using ProcessStatistic.DataService;

namespace ProcessStatistic
{
    /// <summary>
    /// The job list of the query page: runs queries on the data service, pages the rows, shows the columns the
    /// configuration names (DisplayColumn), purges old rows and exports them to Excel.
    /// </summary>
    public partial class DataGridPage : UserControl
    {
        private static readonly string[] Splitor = { ";" };
        private string barCode = "", name = "", conditions = "";
        private DateTime start = DateTime.Now.Date.AddDays(-10), end = DateTime.Now;

        internal ProcessPara[] dataSource;

        public DataGridPage()
        {
            InitializeComponent();
        }

        /// <summary>Raised once the grid is loaded and its columns are set.</summary>
        public event RoutedEventHandler OnLoaded;

        public ProcessDataService DataServiceInstan { get; set; }

        public int PageSize { get; set; } = Pager.PAGE_SIZE;

        /// <summary>Only jobs that ended normally (status "1") are listed.</summary>
        public bool OnlyShowComlapte { get; set; }

        public bool IsEmpty
        {
            get { return dataSource == null || dataSource.Length == 0; }
        }

        public double DbSize
        {
            get { return DataServiceInstan?.DbSize ?? 0; }
        }

        /// <summary>Database size limit in MB (configuration DbLimitSize, default 500).</summary>
        public double DbLimitSize
        {
            get
            {
                double limit;
                return double.TryParse(ConfigHelper.GetConfig("DbLimitSize"), out limit) ? limit : 500;
            }
        }

        public bool IsDbSizeTooLarge
        {
            get { return DbSize > DbLimitSize; }
        }

        /// <summary>Runs the last query again (the last ten days before the first query).</summary>
        public bool LoadOrRefresh
        {
            set
            {
                if (value)
                    Query(barCode, name, start, end, conditions);
            }
        }

        public void Query(string barCode, string name, DateTime startTime, DateTime endTime, string conditions)
        {
            this.barCode = barCode;
            this.name = name;
            start = startTime;
            end = endTime;
            this.conditions = conditions;
            if (DataServiceInstan == null)
                return;
            dataSource = DataServiceInstan.Query(barCode, name, startTime, endTime, OnlyShowComlapte ? conditions + " and (status = '1')" : conditions);
            Pager.ShowPages(grid, dataSource, PageSize);
        }

        /// <summary>Deletes the jobs that ended before the date and lists the rest again; returns how many went.</summary>
        public int Clear(DateTime before)
        {
            int count = DataServiceInstan.Clear(before);
            LoadOrRefresh = true;
            return count;
        }

        /// <summary>The property names of the visible columns (configuration DisplayColumn, ";"-separated; default all).</summary>
        public string[] GetVisibleColumns()
        {
            string columns = ConfigHelper.GetConfig("DisplayColumn");
            return string.IsNullOrEmpty(columns) ? grid.Columns.Select(c => c.SortMemberPath).ToArray() : columns.Split(Splitor, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>Writes the listed rows (visible columns) to an .xlsx file.</summary>
        public void Export(string fileName)
        {
            var columns = grid.Columns.Where(c => c.Visibility == Visibility.Visible).ToList();
            var workbook = new XSSFWorkbook();
            var sheet = workbook.CreateSheet("ProcessStatistic");
            var header = sheet.CreateRow(0);
            for (int c = 0; c < columns.Count; c++)
                header.CreateCell(c).SetCellValue(columns[c].Header.ToString());
            for (int r = 0; r < dataSource.Length; r++)
            {
                var row = sheet.CreateRow(r + 1);
                for (int c = 0; c < columns.Count; c++)
                {
                    var path = ((columns[c] as DataGridBoundColumn)?.Binding as System.Windows.Data.Binding)?.Path.Path;
                    row.CreateCell(c).SetCellValue(Convert.ToString(typeof(ProcessPara).GetProperty(path ?? "")?.GetValue(dataSource[r], null)));
                }
            }
            using (var stream = File.Create(fileName))
                workbook.Write(stream);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var visible = GetVisibleColumns();
            foreach (var column in grid.Columns)
                column.Visibility = visible.Contains(column.SortMemberPath) ? Visibility.Visible : Visibility.Collapsed;
            OnLoaded?.Invoke(this, e);
        }
    }

    /// <summary>The page's settings: appSettings of the program's .config file.</summary>
    public static class ConfigHelper
    {
        public static string GetConfig(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }

    /// <summary>One value of the statistics chart: series Desc at x.</summary>
    public class ChartItem
    {
        public string Desc { get; set; }
        public double xValue { get; set; }
        public double yValue { get; set; }
    }
}
