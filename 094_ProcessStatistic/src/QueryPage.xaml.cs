/*
 * Provides a WPF page with two views, chosen by a combo box: a paged query grid with day-over-day
 * indicator tiles, and a capacity chart for a chosen year, month or day. Query, clear and export
 * requests go through the embedded `dataGridPage`. The page and the grid share one
 * `ProcessDataService`, bound to a channel index. After each query, `RefreshGrid` reads the grid's
 * current `dataSource` and fills the totals and the today/yesterday tiles. The year, month and day
 * combo boxes drive `refreshData`, which loads records into `processParaDatas`. `initCharData`
 * then buckets those records into `processChartDatas`, and `refreshChart` hosts a new chart form
 * built from the buckets.
 */
using ProcessStatistic.DataService;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.MotionControl.Channel;

namespace ProcessStatistic
{
    /// <summary>
    /// Interaction logic for QueryPage.xaml
    /// </summary>
    public partial class QueryPage : UserControl
    {
        /// <summary>
        /// Row heights for the bar-code and name query rows: zero collapses a row, 40 shows it.
        /// </summary>
        private GridLength HideLength = new GridLength(0);
        private GridLength ShowLength = new GridLength(40);

        /// <summary>
        /// Created once in the constructor and handed to `dataGridPage`, so the grid and the chart
        /// view read from the same data service.
        /// </summary>
        private ProcessDataService processDataService;
        /// <summary>
        /// Records for the period chosen in the year/month/day combos, replaced on each
        /// `refreshData` and bucketed by `initCharData`.
        /// </summary>
        private List<ProcessParaData> processParaDatas;
        /// <summary>
        /// Series points built by `initCharData`. Each time bucket adds two points (count and
        /// hours), or three when the area pad is shown.
        /// </summary>
        private List<ChartItem> processChartDatas;
        /// <summary>
        /// Holds the chart form last hosted by `refreshChart`; it is closed before a new one
        /// replaces it.
        /// </summary>
        private Form1 f;
        /// <summary>
        /// Passed to `getData` in `refreshData` and mirrored to the grid through the
        /// `OnlyShowComlapte` setter.
        /// </summary>
        private bool onlyShowComlapte = false;
        public int ShowChIndex { get; set; } = -1;

        /// <summary>
        /// A null channel falls back to index 0 for the data service. `InitCombox` runs after
        /// `InitializeComponent`, because it fills combo boxes declared in the XAML.
        /// </summary>
        public QueryPage(Channel ch = null)
        {
            this.InitializeComponent();
            if (ch != null)
            {
                processDataService = new ProcessDataService(ch.Index);
            }
            else
            {
                processDataService = new ProcessDataService(0);
            }
            dataGridPage.DataServiceInstan = processDataService;
            InitCombox();
        }
        /// <summary>
        /// Write-only trigger. Setting true sets the query range to the last ten days ending now,
        /// clears the clean-up date and asks the grid to load. Setting false does nothing.
        /// </summary>
        public bool LoadOrRefresh
        {
            set
            {
                if (value)
                {
                    var now = DateTime.Now;
                    dtStart.SelectedDate = now.AddDays(-10);
                    dtEnd.SelectedDate = now;
                    dtClearEnd.SelectedDate = null;
                    this.dataGridPage.LoadOrRefresh = true;
                }
            }
        }

        /// <summary>
        /// Setting this also pushes the flag into `dataGridPage`, so the grid query and the chart
        /// data (through `refreshData`) use the same filter.
        /// </summary>
        public bool OnlyShowComlapte
        {
            get { return onlyShowComlapte;}
            set 
            {
                onlyShowComlapte = value;
                dataGridPage.OnlyShowComlapte = value;
            }
        }

        public DataGridPage DataGridPage
        {
            get { return dataGridPage; }
        }

        public int PageSize
        {
            get { return dataGridPage.PageSize; }
            set { dataGridPage.PageSize = value; }
        }

        public double DbSize
        {
            get { return this.dataGridPage.DbSize; }
        }

        public double DbLimitSize
        {
            get { return this.dataGridPage.DbLimitSize; }
        }

        public bool IsDbSizeTooLarge
        {
            get { return this.dataGridPage.IsDbSizeTooLarge; }
        }

        /// <summary>
        /// Reads the grid's current result set and fills the count, total time, average time and
        /// the four today-versus-yesterday tiles. It returns early and leaves every label unchanged
        /// when there are no rows.
        /// </summary>
        private void RefreshGrid()
        {
            if (this.dataGridPage.dataSource == null)
            {
                return;
            }
            var dataSource = this.dataGridPage.dataSource;
            if (dataSource == null || dataSource.Count() < 1)
            {
                return;
            }
            string tConstantName1 = Localizer.LS("ProcessStatistic.Total", "共");
            string tConstantName2 = Localizer.LS("ProcessStatistic.ItemCount", "条");

            // Shows the row count between two localized words, for example a prefix, 25 and a
            // suffix.
            this.txbSearchTip.Text = string.Format("{0}{1}{2}", tConstantName1, dataSource.Count(), tConstantName2);
            if (dataSource.Any())
            {
                // Seconds are truncated to whole seconds before summing the totals. Example: three
                // rows totalling 100 s give a total of 00:01:40, and the integer average 100 / 3 =
                // 33 gives 00:00:33.
                int allSum = (int)dataSource.Sum(c => c.ProcessTimeConsuming.TotalSeconds); //加工总时长
                string tConstantName3 = Localizer.LS("ProcessStatistic.AverageProcessTimeConsuming", "平均加工时长");
                string tConstantName4 = Localizer.LS("ProcessStatistic.TotalProcessTimeConsuming", "总计加工时长");

                int AvgInt = allSum / dataSource.Length; //平均加工时长
                TimeSpan total = new TimeSpan(0, 0, allSum);
                TimeSpan avg = new TimeSpan(0, 0, AvgInt);

                txbSearchTipTotal.Text = string.Format("{0}：{1}", tConstantName4, total.ToString());
                txbSearchTipAvg.Text = string.Format("{0}：{1}", tConstantName3, avg.ToString());

                //指标统计
                DateTime dateNow = DateTime.Parse(DateTime.Now.ToShortDateString());
                // `dateNow` is today's local midnight, made by parsing the short-date string of
                // now. "Today" is therefore [midnight, next midnight) by `EndTime`, and
                // "yesterday" is the 24 hours before midnight.
                List<ProcessPara> today = dataSource.Where(c => c.EndTime >= dateNow && c.EndTime < dateNow.AddDays(1)).ToList();
                List<ProcessPara> yesterday = dataSource.Where(c => c.EndTime >= dateNow.AddDays(-1) && c.EndTime < dateNow).ToList();
                //正常板统计
                List<ProcessPara> TodayStopedNormal = today.Where(c => c.Status == "1").ToList();
                List<ProcessPara> YesterdayStopedNormal = yesterday.Where(c => c.Status == "1").ToList();
                //异常板统计
                List<ProcessPara> TodayStopedAbnormal = today.Where(c => c.Status == "0").ToList();
                List<ProcessPara> YesterdayStopedAbnormal = yesterday.Where(c => c.Status == "0").ToList();

                GetIndexStatisticsCount(TodayStopedNormal, YesterdayStopedNormal, true);
                GetIndexStatisticsCount(TodayStopedAbnormal, YesterdayStopedAbnormal, false);
                GetIndexStatisticsArea(today, yesterday);
                GetIndexStatisticsTime(today, yesterday);
            }
            else
            {
                txbSearchTipTotal.Text = string.Empty;
                txbSearchTipAvg.Text = string.Empty;
            }
        }
        /// <summary>
        /// Fills either the normal-board tile or the abnormal-board tile, selected by
        /// `isStoppedNormal`, with today's count, yesterday's count and the relative change. The
        /// change defaults to 1 (shown as 100%) when yesterday is zero, so 0 → 5 shows 100%. Equal
        /// values force 0%, so 0 → 0 shows 0%. 4 → 6 gives 0.5, shown by the "0%" format as 50%.
        /// </summary>
        private void GetIndexStatisticsCount(List<ProcessPara> todayList, List<ProcessPara> yesterdayList, bool isStoppedNormal)
        {
            double todayValue = Convert.ToDouble(todayList.Count());
            double yesterdayValue = Convert.ToDouble(yesterdayList.Count());
            double progress = 1;
            if (yesterdayValue != 0)
            {
                progress = (todayValue - yesterdayValue) / yesterdayValue;
            }
            if (yesterdayValue == todayValue)
            {
                progress = 0;
            }
            if (isStoppedNormal)
            {
                todayProcessCount.Text = todayValue.ToString();
                yesterdayProcessCount.Text = yesterdayValue.ToString();
                proportionCount.Text = progress.ToString("0%");
                SetIndexStatisticsApp(todayValue, yesterdayValue, proportionCount, countUpArrow, countDownArrow);
            }
            else
            {
                todayAbnormalCount.Text = todayValue.ToString();
                yesterdayAbnormalCount.Text = yesterdayValue.ToString();
                proportionAbnormalCount.Text = progress.ToString("0%");
                SetIndexStatisticsApp(todayValue, yesterdayValue, proportionAbnormalCount, countUpArrowAbnormal, countDownArrowAbnormal);
            }
        }
        /// <summary>
        /// Same change rule as the count tiles, applied to the summed `Area` rounded to two
        /// decimals. Rounding happens before the equality test, so sums that differ only past the
        /// second decimal show 0% and no arrow.
        /// </summary>
        private void GetIndexStatisticsArea(List<ProcessPara> todayList, List<ProcessPara> yesterdayList)
        {
            double todayValue = Math.Round(todayList.Sum(c => c.Area), 2);
            double yesterdayValue = Math.Round(yesterdayList.Sum(c => c.Area), 2);
            double progress = 1;
            if (yesterdayValue != 0)
            {
                progress = (todayValue - yesterdayValue) / yesterdayValue;
            }
            if (yesterdayValue == todayValue)
            {
                progress = 0;
            }
            todayProcessArea.Text = todayValue.ToString("0.00");
            yesterdayProcessArea.Text = yesterdayValue.ToString("0.00");
            proportionArea.Text = progress.ToString("0%");

            SetIndexStatisticsApp(todayValue, yesterdayValue, proportionArea, areaUpArrow, areaDownArrow);
        }
        /// <summary>
        /// Sums processing time in hours, rounded to two decimals. Example: today 1.5 h against
        /// yesterday 2 h gives -0.25, shown as "-25%" with a green down arrow.
        /// </summary>
        private void GetIndexStatisticsTime(List<ProcessPara> todayList, List<ProcessPara> yesterdayList)
        {
            double todayValue = Math.Round(todayList.Sum(c => c.ProcessTimeConsuming.TotalHours), 2);
            double yesterdayValue = Math.Round(yesterdayList.Sum(c => c.ProcessTimeConsuming.TotalHours), 2);
            double progress = 1;
            if (yesterdayValue != 0)
            {
                progress = (todayValue - yesterdayValue) / yesterdayValue;
            }
            if (yesterdayValue == todayValue)
            {
                progress = 0;
            }
            todayProcessTime.Text = todayValue.ToString("0.00");
            yesterdayProcessTime.Text = yesterdayValue.ToString("0.00");
            proportionTime.Text = progress.ToString("0%");

            SetIndexStatisticsApp(todayValue, yesterdayValue, proportionTime, timeUpArrow, timeDownArrow);
        }
        /// <summary>
        /// Colours the percentage text `p` and shows the matching arrow: red with up arrow `u` when
        /// today is higher, green with down arrow `d` when lower, black with both arrows hidden
        /// when equal.
        /// </summary>
        private void SetIndexStatisticsApp(double todayValue, double yesterdayValue, TextBlock p, TextBlock u, TextBlock d)
        {
            if (todayValue > yesterdayValue)
            {
                p.Foreground = Brushes.Red;
                u.Visibility = Visibility.Visible;
                u.Foreground = Brushes.Red;
                d.Visibility = Visibility.Collapsed;
            }
            else if (todayValue < yesterdayValue)
            {
                p.Foreground = Brushes.Green;
                u.Visibility = Visibility.Collapsed;
                d.Visibility = Visibility.Visible;
                d.Foreground = Brushes.Green;
            }
            else
            {
                p.Foreground = Brushes.Black;
                u.Visibility = Visibility.Collapsed;
                d.Visibility = Visibility.Collapsed;
            }
        }

        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
            string barCode = txtBarCode.Text;
            string name = txtName.Text;
            // Empty date pickers become the widest possible range, so an unset start or end leaves
            // that side of the query unbounded.
            DateTime startTime = dtStart.SelectedDate ?? DateTime.MinValue;
            DateTime endTime = dtEnd.SelectedDate ?? DateTime.MaxValue;
            //sql 语句where后的条件
            string conditions = "";
            // Builds the SQL fragment appended after the WHERE clause. Both boxes checked adds no
            // status filter. Only completed keeps status '1', and only abnormal keeps status '0'.
            // Neither checked keeps rows whose status is neither value.
            if (completedCheckBox.IsChecked.Value && AbnormalCheckBox.IsChecked.Value)
            {
                conditions = "";
            }
            else if (completedCheckBox.IsChecked.Value)
            {
                conditions = " and (status = '1')";
            }
            else if (AbnormalCheckBox.IsChecked.Value)
            {
                conditions = " and (status = '0')";
            }
            else
            {
                conditions = " and (status != '1' and status != '0')";
            }
            // The query must run before `RefreshGrid`, which reads the grid's refreshed
            // `dataSource`.
            this.dataGridPage.Query(barCode, name, startTime, endTime, conditions);

            this.RefreshGrid();
        }

        /// <summary>
        /// Enter anywhere inside the group box runs the same query as the button. `KeyEventArgs` is
        /// a `RoutedEventArgs`, so it can be passed straight through.
        /// </summary>
        private void GroupBox_PreviewKeyDown(object sender, KeyEventArgs e)//通过回车控制查询
        {
            if (e.Key == Key.Return)
            {
                btnQuery_Click(sender, e);
            }
        }

        /// <summary>
        /// With a date selected, the grid deletes the matching records and the returned row count
        /// is shown. Without one, a prompt asks for a date and the time totals are blanked. In both
        /// cases every indicator tile is reset to zero, with empty percentages and hidden arrows.
        /// </summary>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            this.txbClearTip.Text = string.Empty;
            if (this.dtClearEnd.SelectedDate.HasValue)
            {
                int rowCount = this.dataGridPage.Clear(this.dtClearEnd.SelectedDate.Value);
                this.txbClearTip.Text = string.Format("{0}{1}{2}", Localizer.LS("ProcessStatistic.Clear", "清理"), rowCount, Localizer.LS("ProcessStatistic.ItemCount", "条"));
            }
            else
            {
                this.txbClearTip.Text = Localizer.LS("ProcessStatistic.SelectDate", "请选择日期");
                this.txbSearchTipAvg.Text = string.Empty;
                this.txbSearchTipTotal.Text = string.Empty;                
            }
            // Reset texts use the same formats the statistics methods write: plain counts, and
            // "0.00" for area and hours.
            todayProcessCount.Text = "0";
            yesterdayProcessCount.Text = "0";
            proportionCount.Text = string.Empty;
            countUpArrow.Visibility = Visibility.Collapsed;
            countDownArrow.Visibility = Visibility.Collapsed;

            todayAbnormalCount.Text = "0";
            yesterdayAbnormalCount.Text = "0";
            proportionAbnormalCount.Text = string.Empty;
            countUpArrowAbnormal.Visibility = Visibility.Collapsed;
            countDownArrowAbnormal.Visibility = Visibility.Collapsed;

            todayProcessArea.Text = "0.00";
            yesterdayProcessArea.Text = "0.00";
            proportionArea.Text = string.Empty;
            areaUpArrow.Visibility = Visibility.Collapsed;
            areaDownArrow.Visibility = Visibility.Collapsed;

            todayProcessTime.Text = "0.00";
            yesterdayProcessTime.Text = "0.00";
            proportionTime.Text = string.Empty;
            timeUpArrow.Visibility = Visibility.Collapsed;
            timeDownArrow.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// When the grid is empty, it shows a message in the search tip instead of opening the
        /// dialog. Otherwise a WinForms save dialog limited to .xlsx asks for a path, and the grid
        /// writes the file only when the user confirms.
        /// </summary>
        private void btnExport_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {            
                if (this.dataGridPage.IsEmpty)
                {
                    this.txbSearchTip.Text = Localizer.LS("ProcessStatistic.NoDataToExport", "没有要导出的数据");
                    return;
                }
                System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog { Filter = "excel|*.xlsx" };
                System.Windows.Forms.DialogResult dr = sfd.ShowDialog();
                if (dr == System.Windows.Forms.DialogResult.OK)
                {
                    this.dataGridPage.Export(sfd.FileName);
                    this.txbSearchTip.Text = Localizer.LS("ProcessStatistic.ExportSuccess", "导出成功");
                }
            }
            catch (Exception)
            {

            }
        }
        //读取配置文件中设置的可见列信息
        private readonly string[] VISIBLE_COLUMN_SPLITOR = new string[] { ";" };
        /// <summary>
        /// Reads the grid's visible column names and hides the bar-code and name query rows for
        /// columns that are not listed.
        /// </summary>
        private void SetVisibleColumns()
        {
            string[] visibleColumns = dataGridPage.GetVisibleColumns();
            this.SetVisibleQueryRows(visibleColumns);

        }
        /// <summary>
        /// Default pad names, used when the "DisplayPad" setting is empty. They must match the
        /// `Name` of the GroupBoxes inside `padsControl`.
        /// </summary>
        private readonly string[] visiblePads = new string[] { "PlatesNum", "PlatesArea", "ProcessTime" };
        /// <summary>
        /// The "DisplayPad" setting is a semicolon-separated list of GroupBox names, and empty
        /// entries are dropped. Each GroupBox child of `padsControl` whose name is in the list is
        /// shown, and the rest are collapsed.
        /// </summary>
        private void SetVisiblePads()
        {
            string visibleColumns = ConfigHelper.GetConfig("DisplayPad");
            string[] tVisibleColumns;
            if (!string.IsNullOrEmpty(visibleColumns))
            {
                tVisibleColumns = visibleColumns.Split(VISIBLE_COLUMN_SPLITOR, StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                tVisibleColumns = visiblePads;
            }
            bool anyVisible = false;
            foreach (var item in padsControl.Children)
            {
                if (item is GroupBox groupBox)
                {
                    if (Array.IndexOf(tVisibleColumns, groupBox.Name) >= 0)
                    {
                        groupBox.Visibility = Visibility.Visible;
                        anyVisible = true;
                    }
                    else 
                    {
                        groupBox.Visibility = Visibility.Collapsed;
                    }
                }
            }
            // When no pad matched, the title and the whole pad panel are collapsed as well, so no
            // empty header is left.
            if (!anyVisible)
            {
                plateTitle.Visibility = Visibility.Collapsed;
                padsControl.Visibility = Visibility.Collapsed;
            }

            // `initCharData` reads `PlatesArea.Visibility` to decide whether to add area points.
            // Calling `refreshData` only after visibility is settled lets the chart include the
            // area series. When the pad is hidden, the area summary labels are hidden as well.
            if (PlatesArea.Visibility == Visibility.Collapsed)
            {
                lblInfoArea.Visibility = Visibility.Collapsed;
                lblArea.Visibility = Visibility.Collapsed;
            }
            else 
            {
                refreshData();
            }
        }

        /// <summary>
        /// Shows a row at 40 height only when its column name appears in the grid's visible
        /// columns; otherwise the row height is 0.
        /// </summary>
        private void SetVisibleQueryRows(string[] visibleColumns)
        {
            //条码
            GridLength tLength = visibleColumns.Contains("BarCode") ? ShowLength : HideLength;
            this.barCodeRow.Height = tLength;
            //名称
            tLength = visibleColumns.Contains("Name") ? ShowLength : HideLength;
            this.barNameRow.Height = tLength;
        }

        /// <summary>
        /// Runs once the grid has loaded, because the column list and pager come from the grid.
        /// Query rows are set first, then the pads (which may reload the chart), then the pager
        /// controls are shown.
        /// </summary>
        private void dataGridPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            this.SetVisibleColumns();
            this.SetVisiblePads();
            this.dataGridPage.Pager.ShowPageOperationElement(true);
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection events can fire during XAML loading, before both grids exist, so the
            // handler returns until they are created.
            if (processStatisticsGrid == null || dataStatisticsGrid == null) 
            {
                return;
            }
            // Index 0 shows the process statistics grid and index 1 the data statistics grid. Any
            // other index leaves both unchanged.
            if (statisticsComboBox.SelectedIndex == 0)
            {
                processStatisticsGrid.Visibility = Visibility.Visible;
                dataStatisticsGrid.Visibility = Visibility.Collapsed;
            }
            else if (statisticsComboBox.SelectedIndex == 1)
            {
                processStatisticsGrid.Visibility = Visibility.Collapsed;
                dataStatisticsGrid.Visibility = Visibility.Visible;
            }
        }

        //数据统计界面

        private void InitCombox()
        {

            // The year list runs from the first year in the database up to the current year
            // inclusive. It would be empty if the first year were later than now.
            int year = processDataService.GetDbFirstYear();

            List<int> years = new List<int>();
            for (int a = year; a <= DateTime.Now.Year; ++a)
            {
                years.Add(a);
            }

            yearComboBox.ItemsSource = years;

            // The leading empty month means "whole year". `refreshData`, `initCharData` and
            // `refreshChart` all test for "" to choose the year, month or day granularity.
            monthComboBox.ItemsSource = new List<string>() { "", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" };
            yearComboBox.SelectedItem = DateTime.Now.Year;
            monthComboBox.SelectedItem = DateTime.Now.Month.ToString();
            dayComboBox.SelectedItem = DateTime.Now.Day.ToString();
            
        }

        private void yearComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (yearComboBox.SelectedItem == null)
            {
                return;
            }
            // A new year resets month and day to the empty entry, so the view falls back to the
            // whole year before reloading.
            monthComboBox.SelectedItem = "";
            dayComboBox.SelectedItem = "";
            refreshData();
        }

        private void monthComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (monthComboBox.SelectedItem == null)
            {
                return;
            }

            // Rebuilds the day list for the chosen month, starting with "" for "whole month".
            // February 2024 gives "" followed by 1 to 29. A whole-year month leaves only "".
            List<string> days = new List<string>() { "" };
            if (monthComboBox.SelectedItem.ToString() != "")
            {
                int d = DateTime.DaysInMonth(Convert.ToInt32(yearComboBox.SelectedItem), Convert.ToInt32(monthComboBox.SelectedItem));
                for (int a = 1; a <= d; ++a)
                {
                    days.Add(a.ToString());
                }

            }
            // The day selection is cleared before the source is swapped, so a stale day such as 31
            // is not kept for a shorter month.
            dayComboBox.SelectedItem = "";
            dayComboBox.ItemsSource = days;

            refreshData();
        }

        private void dayComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (dayComboBox.SelectedItem == null)
            {
                return;
            }

            refreshData();
        }

        private void chartTypeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (yearComboBox.SelectedItem == null)
            {
                return;
            }

            refreshChart();
        }

        #region 刷新界面头及数据
        /// <summary>
        /// Converts the combo selection into a date range and loads the records, then rebuilds the
        /// buckets and redraws the chart. A day gives that date for both ends. Month 2 of 2023
        /// gives 2023-02-01 to 2023-02-28. A year alone gives 1 January to 31 December, and both
        /// ends are at midnight.
        /// </summary>
        private void refreshData()
        {
            DateTime dt_start = new DateTime();
            DateTime dt_end = new DateTime();

            if (yearComboBox.SelectedItem == null)
            {
                return;
            }
            if (Convert.ToString(dayComboBox.SelectedItem) != "")
            {
                dt_start = new DateTime(Convert.ToInt32(yearComboBox.SelectedItem), Convert.ToInt32(monthComboBox.SelectedItem), Convert.ToInt32(dayComboBox.SelectedItem));
                dt_end = new DateTime(Convert.ToInt32(yearComboBox.SelectedItem), Convert.ToInt32(monthComboBox.SelectedItem), Convert.ToInt32(dayComboBox.SelectedItem));
            }
            else if (monthComboBox.SelectedItem.ToString() != "")
            {
                dt_start = new DateTime(Convert.ToInt32(yearComboBox.SelectedItem), Convert.ToInt32(monthComboBox.SelectedItem), 1);
                dt_end = new DateTime(Convert.ToInt32(yearComboBox.SelectedItem), Convert.ToInt32(monthComboBox.SelectedItem),
                    DateTime.DaysInMonth(Convert.ToInt32(yearComboBox.SelectedItem), Convert.ToInt32(monthComboBox.SelectedItem)));
            }
            else
            {
                dt_start = new DateTime(Convert.ToInt32(yearComboBox.SelectedItem), 1, 1);
                dt_end = new DateTime(Convert.ToInt32(yearComboBox.SelectedItem), 12, DateTime.DaysInMonth(Convert.ToInt32(yearComboBox.SelectedItem), 12));
            }
            processParaDatas = processDataService.getData(dt_start, dt_end, onlyShowComlapte);
            
            initCharData();
            refreshChart();
        }
        /// <summary>
        /// Closes the previous chart form first, so only one is alive at a time. It then leaves the
        /// host empty of a new chart when there are no buckets. Index 1 of the chart-type box draws
        /// lines, and anything else draws columns.
        /// </summary>
        private void refreshChart()
        {
            if (f != null)
            {
                f.Close();
            }
            if (processChartDatas == null || processChartDatas.Count < 1)
            {
                return;
            }
            System.Windows.Forms.DataVisualization.Charting.SeriesChartType type = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            if (chartTypeComboBox.SelectedIndex == 1)
            {
                type = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            }

            // The caption grows with the selection: year, then month, then day, each followed by
            // its localized unit word.
            string tCaption = string.Format("{0}{1}", yearComboBox.SelectedItem, Localizer.LS("ProcessStatistic.Year", "年"));
            if (monthComboBox.SelectedItem.ToString() != "")
            {
                tCaption = string.Format("{0}{1}{2}", tCaption, monthComboBox.SelectedItem, Localizer.LS("ProcessStatistic.Month", "月"));
            }
            if (Convert.ToString(dayComboBox.SelectedItem) != "")
            {
                tCaption = string.Format("{0}{1}{2}", tCaption, dayComboBox.SelectedItem, Localizer.LS("ProcessStatistic.Day", "日"));
            }
            lblTitle.Content = tCaption + " " + Localizer.LS("ProcessStatistic.DataChart", "产能数据统计图");

            int max = 0;
            // Works out the x-axis range passed as `min - 1` to `max + 1`, one step of padding on
            // each side. The day view gives -1 to 24 around hours 0 to 23. March gives 0 to 32
            // around days 1 to 31. The year view gives 0 to 13 around months 1 to 12.
            int? min = (dayComboBox.SelectedItem != null) ? 0 : 1;
            if (Convert.ToString(dayComboBox.SelectedItem) != "")
            {
                max = 23;
            }
            else if (monthComboBox.SelectedItem.ToString() != "")
            {
                min = 1;
                max = DateTime.DaysInMonth(Convert.ToInt32(yearComboBox.SelectedItem), Convert.ToInt32(monthComboBox.SelectedItem));
            }
            else
            {
                min = 1;
                max = 12;
            }


            f = new Form1(processChartDatas, type, (int)(min - 1), max + 1);
            // The form is made a borderless child window so it can sit inside the WPF `winform`
            // host.
            f.TopLevel = false;
            f.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            winform.Child = f;
        }
        #endregion

        /// <summary>
        /// Splits the loaded records into time buckets by `EndTime`, inclusive at both ends of each
        /// bucket. A day selection gives 24 hourly buckets (x = 0 to 23), a month gives one bucket
        /// per day (x = day number), and a year gives one per month (x = 1 to 12). Each bucket adds
        /// a count point and an hours point, plus an area point when the area pad is visible. The
        /// summary labels are then set for the whole period.
        /// </summary>
        private void initCharData()
        {
            if (processParaDatas == null)
            {
                return;
            }
            processChartDatas = new List<ChartItem>();
            bool showArea = false;
            if (PlatesArea.Visibility == Visibility.Visible)
            {
                showArea = true;
            }
            int year = Convert.ToInt32(yearComboBox.SelectedItem);
            if (Convert.ToString(dayComboBox.SelectedItem) != "")
            {
                int month = Convert.ToInt32(monthComboBox.SelectedItem);
                int day = Convert.ToInt32(dayComboBox.SelectedItem);

                for (int a = 0; a < 24; ++a)
                {
                    DateTime startTime = new DateTime(year, month, day, a, 0, 0);
                    // Buckets end at :59:59, so a record ending within the last second of an hour
                    // falls outside both neighbouring buckets.
                    DateTime endTime = new DateTime(year, month, day, a, 59, 59);
                    int pNumber = processParaDatas.Where(it => (it.EndTime >= startTime && it.EndTime <= endTime)).Count();
                    // The summed processing time is divided by 3600 to match the "(h)" unit on
                    // this series.
                    double timeValue = processParaDatas.Where(it => (it.EndTime >= startTime && it.EndTime <= endTime)).Sum(it => it.ProcessTimeConsuming) / (60 * 60);
                    processChartDatas.Add(new ChartItem { Desc = Localizer.LS("ProcessStatistic.StatisticInfoNumber", "数量") + "(pcs)", xValue = a, yValue = pNumber });
                    processChartDatas.Add(new ChartItem { Desc = Localizer.LS("ProcessStatistic.StatisticInfoTimes", "时间") + "(h)", xValue = a, yValue = timeValue });
                    if (showArea)
                    {
                        double valueArea = processParaDatas.Where(it => (it.EndTime >= startTime && it.EndTime <= endTime)).Sum(it => it.Area);
                        processChartDatas.Add(new ChartItem { Desc = Localizer.LS("ProcessStatistic.StatisticInfoArea", "面积") + "(㎡)", xValue = a, yValue = valueArea });
                    }
                }
            }
            else if (monthComboBox.SelectedItem.ToString() != "")
            {
                int month = Convert.ToInt32(monthComboBox.SelectedItem);

                // The bucket count follows the month's real length, for example 30 points per
                // series for April.
                for (int a = 1; a <= DateTime.DaysInMonth(Convert.ToInt32(yearComboBox.SelectedItem), Convert.ToInt32(monthComboBox.SelectedItem)); ++a)
                {
                    DateTime startTime = new DateTime(year, month, a, 0, 0, 0);
                    DateTime endTime = new DateTime(year, month, a, 23, 59, 59);

                    int pNumber = processParaDatas.Where(it => (it.EndTime >= startTime && it.EndTime <= endTime)).Count();
                    double timeValue = processParaDatas.Where(it => (it.EndTime >= startTime && it.EndTime <= endTime)).Sum(it => it.ProcessTimeConsuming) / (60 * 60);
                    processChartDatas.Add(new ChartItem { Desc = Localizer.LS("ProcessStatistic.StatisticInfoNumber", "数量") + "(pcs)", xValue = a, yValue = pNumber });
                    processChartDatas.Add(new ChartItem { Desc = Localizer.LS("ProcessStatistic.StatisticInfoTimes", "时间") + "(h)", xValue = a, yValue = timeValue });
                    if (showArea)
                    {
                        double valueArea = processParaDatas.Where(it => (it.EndTime >= startTime && it.EndTime <= endTime)).Sum(it => it.Area);
                        processChartDatas.Add(new ChartItem { Desc = Localizer.LS("ProcessStatistic.StatisticInfoArea", "面积") + "(㎡)", xValue = a, yValue = valueArea });
                    }
                }
            }
            else
            {
                for (int a = 1; a <= 12; ++a)
                {
                    int day = DateTime.DaysInMonth(Convert.ToInt32(yearComboBox.SelectedItem), a);

                    DateTime startTime = new DateTime(year, a, 1, 0, 0, 0);
                    // Each month bucket runs from the 1st at 00:00:00 to its last day at 23:59:59,
                    // with the last day taken from `DaysInMonth`.
                    DateTime endTime = new DateTime(year, a, day, 23, 59, 59);

                    int pNumber = processParaDatas.Where(it => (it.EndTime >= startTime && it.EndTime <= endTime)).Count();
                    double timeValue = processParaDatas.Where(it => (it.EndTime >= startTime && it.EndTime <= endTime)).Sum(it => it.ProcessTimeConsuming) / (60 * 60);
                    processChartDatas.Add(new ChartItem { Desc = Localizer.LS("ProcessStatistic.StatisticInfoNumber", "数量") + "(pcs)", xValue = a, yValue = pNumber });
                    processChartDatas.Add(new ChartItem { Desc = Localizer.LS("ProcessStatistic.StatisticInfoTimes", "时间") + "(h)", xValue = a, yValue = timeValue });
                    if (showArea)
                    {
                        double valueArea = processParaDatas.Where(it => (it.EndTime >= startTime && it.EndTime <= endTime)).Sum(it => it.Area);
                        processChartDatas.Add(new ChartItem { Desc = Localizer.LS("ProcessStatistic.StatisticInfoArea", "面积") + "(㎡)", xValue = a, yValue = valueArea });
                    }
                }
            }

            // Period totals: area and hours are rounded to three decimals, and the count is the
            // raw number of loaded records.
            lblArea.Content = Math.Round(processParaDatas.Sum(it => it.Area), 3) + " ㎡";
            lblNumber.Content = processParaDatas.Count() + " pcs";
            lblTimes.Content = Math.Round(processParaDatas.Sum(it => it.ProcessTimeConsuming) / (60 * 60), 3) + " h";

        }

        /// <summary>
        /// Fills the query statistics from any rows the grid already holds, then loads the chart,
        /// but only once a year has been selected.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            RefreshGrid();
            if (yearComboBox.SelectedItem == null)
            {
                return;
            }

            refreshData();
        }
    }
}
