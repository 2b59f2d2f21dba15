/*
 * Pages an object array into a WPF DataGrid and draws the navigation around it, with the same
 * logic held in two UserControl classes, Pager_ToolTip and Pager. A caller passes the grid, the
 * rows and a page size to ShowPages, which stores them, computes the page count and then shows
 * page 1. After that, every move changes pIndex and calls SetData again, whether it comes from the
 * first/previous/next/last buttons, a clicked page number, the jump box or the write-only page
 * properties. SetData slices the array, hands the slice to the grid, and refreshes the button
 * states, the record summary and the row of page numbers. Mouse and click handlers are attached on
 * Loaded and detached on Unloaded.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;
using Bravevia.Phoenix.Localization;

namespace ProcessStatistic
{
    /// <summary>
    /// 跟Pager.xaml.cs的区别就是一个文字提示按钮大小不同
    /// </summary>
    public partial class Pager_ToolTip : UserControl
    {
        #region 变量
        /// <summary>
        /// Added to the first page number shown to get the last one, so at most seven page numbers
        /// appear at once.
        /// </summary>
        private const int PAGE_BUTTON_COUNT = 6;
        /// <summary>
        /// Fallback page size, used whenever a size below 1 is passed in.
        /// </summary>
        internal const int PAGE_SIZE =20;
        /// <summary>
        /// Receives each page as its ItemsSource. It is only assigned in ShowPages, so SetData and
        /// the page properties need ShowPages to have run first.
        /// </summary>
        private DataGrid grdList;
        /// <summary>
        /// Starts as an empty array so the length-based page maths has something to work on before
        /// any data arrives.
        /// </summary>
        private object[] dataSource=new object[0];
        /// <summary>
        /// Rows per page. It is 10 until ShowPages replaces it with the caller's size after the
        /// floor is applied.
        /// </summary>
        private int pageSize = 10;
        /// <summary>
        /// Current page, 1-based. It drops to 0 only when there are no pages and LastPage or the
        /// jump box sets it to maxPageCount.
        /// </summary>
        private int pIndex = 1;
        /// <summary>
        /// Page count set by SetMaxPageCount; it is 0 for an empty array.
        /// </summary>
        private int maxPageCount = 1;
        /// <summary>
        /// Row total for the summary text, taken from the array length.
        /// </summary>
        private int allNum;
        #endregion 变量结束

        #region 构造函数
        public Pager_ToolTip()
        {
            this.InitializeComponent();
            // The navigation buttons and jump box start hidden, and a caller must call
            // ShowPageOperationElement(true) to reveal them; the page-number row and summary are
            // not affected.
            ShowPageOperationElement(false);
        }
        #endregion 构造函数

        #region 公共方法

        /// <summary>
        /// 显示 分页 数据
        /// </summary>       
        /// <param name="grd"></param>
        /// <param name="dataSource"></param>
        /// <param name="size">每页显示条数</param>
        public void ShowPages(DataGrid grd, object[] dataSource, int size)
        {
            // Applied before the null check: 0 or a negative size becomes PAGE_SIZE (20).
            size = GetFixedPageSize(size);
            // A null array leaves the previous grid, rows and page as they were.
            if (dataSource != null)
            {
                this.grdList = grd;
                this.pageSize = size;
                // New data always opens on page 1.
                this.pIndex = 1;
                this.dataSource = dataSource;
                // Must run before SetData, because DisplayPagingInfo reads maxPageCount and allNum
                // when it draws the buttons and the summary.
                SetMaxPageCount();
                SetData();
                SetJumpPageStatus();
            }
        }

        /// <summary>
        /// Shows or hides the four navigation buttons, the jump box and the go button together.
        /// Collapsed also frees their layout space.
        /// </summary>
        internal void ShowPageOperationElement(bool show)
        {
            Visibility vis = show ? Visibility.Visible : Visibility.Collapsed;
            this.btnFirst.Visibility = vis;
            this.btnPrev.Visibility = vis;
            this.btnNext.Visibility = vis;
            this.btnLast.Visibility = vis;
            this.pageGo.Visibility = vis;
            this.btnGo.Visibility = vis;
        }

        private int GetFixedPageSize(int size)
        {
            // Example: 0 or -5 gives 20, while 15 stays 15.
            return size >= 1 ? size : PAGE_SIZE;
        }

        /// <summary>
        /// 设置是否跳转到页面
        /// </summary>
        private void SetJumpPageStatus()
        {
            // Turns the jump box and go button on only when there is more than one page; nothing
            // here turns them off again for a later, smaller data set.
            if (this.maxPageCount > 1)
            {
                pageGo.IsReadOnly = false;
                btnGo.IsEnabled = true;
            }
        }

        /// <summary>
        /// 设置数据源
        /// </summary>
        private void SetData()
        {

            // Zero-based index of the page's first row. Page 3 with 20 rows per page gives 40.
            int start = this.pageSize * (this.pIndex - 1);
            // With no pages pIndex can be 0, which would make start negative; this keeps it at 0.
            start = start > 0 ? start : 0;
            // One past the page's last row, before it is capped to the array length.
            int end = this.pageSize * this.pIndex;
            List<object> list = new List<object>();
            // The loop limit is end capped to the array length. With 45 rows and page 3 of size
            // 20, rows 40 to 44 are copied (five items); an empty array gives an empty list.
            for (int i = dataSource.Length >= end ? end : dataSource.Length,
                 j = start; j < i; j++)
            {
                list.Add(dataSource[j]);
            }
            // A new list is built every time, so the grid receives a fresh ItemsSource rather than
            // a changed one.
            this.grdList.ItemsSource = list;
            // Runs after every page change so the buttons, summary and number row all follow
            // pIndex.
            DisplayPagingInfo();
        }

        /// <summary>
        /// 设置分页用到的信息
        /// </summary>
        private void DisplayPagingInfo()
        {
            // First and previous are enabled only past page 1, next and last only before the final
            // page; with 0 pages all four are disabled.
            this.btnFirst.IsEnabled = this.btnPrev.IsEnabled = this.pIndex > 1;
            this.btnLast.IsEnabled = this.btnNext.IsEnabled = this.pIndex < this.maxPageCount;            
            // Shows the total row count, then the page count. Each label is looked up through
            // Localizer, with the Chinese text as its fallback.
            this.tbkRecords.Text = $"{Localizer.LS("ProcessStatistic.Total","共")}{allNum}{Localizer.LS("ProcessStatistic.ItemCount","条")}，{maxPageCount}{Localizer.LS("ProcessStatistic.PageCount","页")}";
            SetPageButtons();
        }

        private void SetPageButtons()
        {
            // Old page numbers and their columns are discarded before the new window is built,
            // which keeps children and columns one-to-one.
            this.grid.Children.Clear();
            this.grid.ColumnDefinitions.Clear();
            // The window starts two pages before the current one, but never below page 1.
            int startIndex = this.pIndex - 2;
            if (startIndex <= 0)
            {
                startIndex = 1;
            }
            // The end is inclusive and capped at maxPageCount. Page 5 of 20 shows 3 to 9, page 1
            // shows 1 to 7, and page 19 of 20 shows 17 to 20.
            int endIndex = startIndex + PAGE_BUTTON_COUNT;
            if (endIndex > this.maxPageCount)
            {
                endIndex = this.maxPageCount;
            }
            // With maxPageCount 0 the end (0) is below the start (1), so no numbers are drawn.
            for (int i = startIndex; i <= endIndex; i++)
            {
                AddPageButtonColumn(i);
            }
        }

        private void AddPageButtonColumn(int currentPage)
        {
            // A default ColumnDefinition is one star wide, so the page numbers share the row's
            // width evenly.
            ColumnDefinition cd = new ColumnDefinition();
            this.grid.ColumnDefinitions.Add(cd);
            // FindResource throws if no resource named PageTextBlock3 can be found from this
            // control.
            TextBlock tbl = new TextBlock
            {
                Text = currentPage.ToString(),
                Style = this.FindResource("PageTextBlock3") as Style
            };
           
            // Mouse-up performs the navigation; mouse-down is only marked handled.
            tbl.MouseLeftButtonUp += new MouseButtonEventHandler(tbl_MouseLeftButtonUp);
            tbl.MouseLeftButtonDown += new MouseButtonEventHandler(tbl_MouseLeftButtonDown);
            // The current page's number is disabled, and a disabled element in WPF does not
            // receive mouse clicks.
            tbl.IsEnabled = currentPage != this.pIndex;
            // Placed in the column just added, which is always the last one.
            Grid.SetColumn(tbl, this.grid.ColumnDefinitions.Count - 1);
            Grid.SetRow(tbl, 0);
            this.grid.Children.Add(tbl);
        }

        /// <summary>
        /// 用外部控制首页功能
        /// </summary>
        public bool FirstPage
        {
            // Write-only trigger: assigning true jumps to page 1 and reloads even when already
            // there, while false does nothing.
            set
            {
                if (value)
                {
                    this.pIndex = 1;
                    SetData();
                }
            }
        }

        /// <summary>
        /// 用外部控制上一页功能
        /// </summary>
        public bool PrevPage
        {
            set
            {
                // Guarded at page 1, so repeated true assignments never go below it.
                if (value && this.pIndex > 1)
                {
                    this.pIndex--;
                    SetData();
                }
            }
        }

        /// <summary>
        /// 用外部控制下一页功能
        /// </summary>
        public bool NextPage
        {
            set
            {
                // Guarded at maxPageCount, so repeated true assignments stop on the last page.
                if (value && this.pIndex < this.maxPageCount)
                {
                    this.pIndex++;
                    SetData();
                }
            }
        }

        /// <summary>
        /// 用外部控制末页功能
        /// </summary>
        public bool LastPage
        {
            set
            {
                if (value)
                {
                    // With an empty array this sets pIndex to 0, and SetData then shows an empty
                    // page.
                    this.pIndex = this.maxPageCount;
                    SetData();
                }
            }

        }

        #endregion 公共方法结束

        #region 事件

        #region 按钮事件

        /// <summary>
        /// 首页事件
        /// </summary>
        private void btnFirst_Click(object sender, EventArgs e)
        {
            // These handlers take EventArgs, which lets them be attached as
            // MouseButtonEventHandler through delegate contravariance. Navigation runs on the
            // button's mouse-up.
            this.FirstPage = true;
        }

        private void btnFirst_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the press handled stops the mouse-down from bubbling on to this control's
            // parents.
            e.Handled = true;
        }

        /// <summary>
        /// 上一页事件
        /// </summary>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            this.PrevPage = true;
        }

        private void btnPrev_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// 下一页事件
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            this.NextPage = true;
        }

        private void btnNext_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// 末页事件
        /// </summary>
        private void btnLast_Click(object sender, EventArgs e)
        {
            this.LastPage = true;
        }

        private void btnLast_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }
        #endregion 按钮事件结束

        /// <summary>
        /// 设置最大页数
        /// </summary>
        private void SetMaxPageCount()
        {
            // Reapplies the size floor so the division below is never by zero.
            pageSize = GetFixedPageSize(pageSize);
            // Integer division gives the number of full pages, and a remainder adds one more. With
            // 45 rows of 20: 45/20 is 2, 2*20 is 40, and 40 differs from 45, so the count becomes
            // 3. 40 rows gives exactly 2, and 0 rows gives 0.
            int count = dataSource.Length / pageSize;
            int count2 = count * pageSize;
            if (dataSource.Length != count2)
            {
                // Integer division rounds down, so count2 does not exceed a non-negative length
                // and a leftover partial page takes the increment.
                count = dataSource.Length < count2 ? --count : ++count;
            }
            this.maxPageCount = count;
            this.allNum = dataSource.Length;
        }

        /// <summary>
        /// 按用户指定页数进入分页
        /// </summary>
        private void btnGo_Click(object sender, RoutedEventArgs e)
        {
            // The pattern admits only ASCII digits, so signs, spaces, letters or empty text leave
            // the page unchanged.
            if (IsNumber(this.pageGo.Text))
            {
                int pageIndex;
                // Digit-only text fails to parse only when it is too large for int. It is then
                // treated as int.MaxValue and clamped to the last page below.
                if (!int.TryParse(this.pageGo.Text, out pageIndex))
                {
                    pageIndex = int.MaxValue;
                }
                pIndex = pageIndex;
                // Typing 0 gives page 1, and a number past the end gives the last page (for
                // example, 50 with 3 pages gives 3).
                if (pageIndex > maxPageCount)
                {
                    pIndex = maxPageCount;
                }
                else if (pIndex < 1)
                {
                    pIndex = 1;
                }
                SetData();
            }
            // The box is cleared after every attempt, whether or not it was valid.
            this.pageGo.Text = string.Empty;
        }

        private void tbl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            TextBlock tbl = sender as TextBlock;
            if (tbl!=null)
            {
                // AddPageButtonColumn wrote this text from an int, so it parses; the clamp keeps
                // pIndex within 1 to maxPageCount.
                pIndex = int.Parse(tbl.Text);
                if (pIndex > maxPageCount)
                {
                    pIndex = maxPageCount;
                }
                else if (pIndex < 1)
                {
                    pIndex = 1;
                }
                SetData();
            }
        }

        private void tbl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marks presses on page numbers handled, just as for the navigation buttons.
            e.Handled = true;
        }
        #endregion 事件结束

        /// <summary>
        /// Static, so one compiled pattern is shared by every instance. It matches one or more of
        /// the digits 0 to 9 and nothing else.
        /// </summary>
        private static Regex regNumber = new Regex("^[0-9]+$");
		/// <summary>
        /// 检测是否只有数字
        /// </summary>
        /// <param name="valString"></param>
        /// <returns></returns>
        private bool IsNumber(string valString)
        {
            // Empty text does not match, so an empty jump box does nothing except stay empty.
            return regNumber.IsMatch(valString);
        }

        #region 注册事件
        private void Pager_OnLoaded(object sender, RoutedEventArgs e)
        {

            // Subscriptions are made on load and undone on unload. Because a WPF control can be
            // loaded more than once, this pairing keeps a single subscription per event.
            btnFirst.MouseLeftButtonUp += new MouseButtonEventHandler(btnFirst_Click);
            btnFirst.MouseLeftButtonDown += new MouseButtonEventHandler(btnFirst_MouseLeftButtonDown);
            btnPrev.MouseLeftButtonUp += new MouseButtonEventHandler(btnPrev_Click);
            btnPrev.MouseLeftButtonDown += new MouseButtonEventHandler(btnPrev_MouseLeftButtonDown);
            btnNext.MouseLeftButtonUp += new MouseButtonEventHandler(btnNext_Click);
            btnNext.MouseLeftButtonDown += new MouseButtonEventHandler(btnNext_MouseLeftButtonDown);
            btnLast.MouseLeftButtonUp += new MouseButtonEventHandler(btnLast_Click);
            btnLast.MouseLeftButtonDown += new MouseButtonEventHandler(btnLast_MouseLeftButtonDown);
            btnGo.Click += new RoutedEventHandler(btnGo_Click);
        }
        #endregion 注册事件

        #region 注销事件
        private void Pager_Unloaded(object sender, RoutedEventArgs e)
        {

            // Removing with a new delegate instance works because delegates with the same target
            // and method compare equal.
            btnFirst.MouseLeftButtonUp -= new MouseButtonEventHandler(btnFirst_Click);
            btnFirst.MouseLeftButtonDown -= new MouseButtonEventHandler(btnFirst_MouseLeftButtonDown);
            btnPrev.MouseLeftButtonUp -= new MouseButtonEventHandler(btnPrev_Click);
            btnPrev.MouseLeftButtonDown -= new MouseButtonEventHandler(btnPrev_MouseLeftButtonDown);
            btnNext.MouseLeftButtonUp -= new MouseButtonEventHandler(btnNext_Click);
            btnNext.MouseLeftButtonDown -= new MouseButtonEventHandler(btnNext_MouseLeftButtonDown);
            btnLast.MouseLeftButtonUp -= new MouseButtonEventHandler(btnLast_Click);
            btnLast.MouseLeftButtonDown -= new MouseButtonEventHandler(btnLast_MouseLeftButtonDown);
            btnGo.Click -= new RoutedEventHandler(btnGo_Click);
        }
        #endregion 注销事件
    }

    /// <summary>
    /// Pager.xaml 的交互逻辑
    /// </summary>
    public partial class Pager : UserControl
    {
        #region 变量
        /// <summary>
        /// Same seven-number window as in Pager_ToolTip.
        /// </summary>
        private const int PAGE_BUTTON_COUNT = 6;
        internal const int PAGE_SIZE = 20;
        private DataGrid grdList;
        /// <summary>
        /// Empty until ShowPages supplies rows, so lengths are always defined.
        /// </summary>
        private object[] dataSource = new object[0];
        private int pageSize = 10;
        /// <summary>
        /// Current 1-based page; 0 only when there are no pages.
        /// </summary>
        private int pIndex = 1;
        private int maxPageCount = 1;
        private int allNum;
        #endregion 变量结束

        #region 构造函数
        public Pager()
        {
            this.InitializeComponent();
            // Navigation buttons and jump box start collapsed until ShowPageOperationElement(true)
            // is called.
            ShowPageOperationElement(false);
        }
        #endregion 构造函数

        #region 公共方法

        /// <summary>
        /// 显示 分页 数据
        /// </summary>       
        /// <param name="grd"></param>
        /// <param name="dataSource"></param>
        /// <param name="size">每页显示条数</param>
        public void ShowPages(DataGrid grd, object[] dataSource, int size)
        {
            // Same order as Pager_ToolTip.ShowPages: size floor, null check, reset to page 1, then
            // page count before slicing.
            size = GetFixedPageSize(size);
            if (dataSource != null)
            {
                this.grdList = grd;
                this.pageSize = size;
                this.pIndex = 1;
                this.dataSource = dataSource;
                SetMaxPageCount();
                SetData();
                SetJumpPageStatus();
            }
        }

        internal void ShowPageOperationElement(bool show)
        {
            Visibility vis = show ? Visibility.Visible : Visibility.Collapsed;
            this.btnFirst.Visibility = vis;
            this.btnPrev.Visibility = vis;
            this.btnNext.Visibility = vis;
            this.btnLast.Visibility = vis;
            this.pageGo.Visibility = vis;
            this.btnGo.Visibility = vis;
        }

        private int GetFixedPageSize(int size)
        {
            return size >= 1 ? size : PAGE_SIZE;
        }

        /// <summary>
        /// 设置是否跳转到页面
        /// </summary>
        private void SetJumpPageStatus()
        {
            // Only enables the jump controls when there are at least two pages; nothing here
            // disables them again.
            if (this.maxPageCount > 1)
            {
                pageGo.IsReadOnly = false;
                btnGo.IsEnabled = true;
            }
        }

        /// <summary>
        /// 设置数据源
        /// </summary>
        private void SetData()
        {

            // With pageSize 10 on page 2, start is 10 and end is 20, so rows 10 to 19 are shown
            // when they exist.
            int start = this.pageSize * (this.pIndex - 1);
            start = start > 0 ? start : 0;
            int end = this.pageSize * this.pIndex;
            List<object> list = new List<object>();
            // A short last page is cut at the array length: 25 rows on page 3 of size 10 copies
            // rows 20 to 24.
            for (int i = dataSource.Length >= end ? end : dataSource.Length,
                 j = start; j < i; j++)
            {
                list.Add(dataSource[j]);
            }
            this.grdList.ItemsSource = list;
            DisplayPagingInfo();
        }

        /// <summary>
        /// 设置分页用到的信息
        /// </summary>
        private void DisplayPagingInfo()
        {
            // Navigation buttons are enabled or disabled from pIndex against 1 and maxPageCount,
            // exactly as in Pager_ToolTip.
            this.btnFirst.IsEnabled = this.btnPrev.IsEnabled = this.pIndex > 1;
            this.btnLast.IsEnabled = this.btnNext.IsEnabled = this.pIndex < this.maxPageCount;
            // The summary is rebuilt from allNum and maxPageCount, which SetMaxPageCount must have
            // set.
            this.tbkRecords.Text = $"{Localizer.LS("ProcessStatistic.Total","共")}{allNum}{Localizer.LS("ProcessStatistic.ItemCount","条")}，{maxPageCount}{Localizer.LS("ProcessStatistic.PageCount","页")}";
            SetPageButtons();
        }

        private void SetPageButtons()
        {
            this.grid.Children.Clear();
            this.grid.ColumnDefinitions.Clear();
            // Window from two pages back, floored at 1, with its inclusive end capped at the last
            // page.
            int startIndex = this.pIndex - 2;
            if (startIndex <= 0)
            {
                startIndex = 1;
            }
            int endIndex = startIndex + PAGE_BUTTON_COUNT;
            if (endIndex > this.maxPageCount)
            {
                endIndex = this.maxPageCount;
            }
            for (int i = startIndex; i <= endIndex; i++)
            {
                AddPageButtonColumn(i);
            }
        }

        private void AddPageButtonColumn(int currentPage)
        {
            ColumnDefinition cd = new ColumnDefinition();
            this.grid.ColumnDefinitions.Add(cd);
            TextBlock tbl = new TextBlock
            {
                Text = currentPage.ToString(),
                Style = this.FindResource("PageTextBlock3") as Style
            };
           

            tbl.MouseLeftButtonUp += new MouseButtonEventHandler(tbl_MouseLeftButtonUp);
            tbl.MouseLeftButtonDown += new MouseButtonEventHandler(tbl_MouseLeftButtonDown);
            // Disabling the current page's number keeps it from being clicked.
            tbl.IsEnabled = currentPage != this.pIndex;
            Grid.SetColumn(tbl, this.grid.ColumnDefinitions.Count - 1);
            Grid.SetRow(tbl, 0);
            this.grid.Children.Add(tbl);
        }

        /// <summary>
        /// 用外部控制首页功能
        /// </summary>
        public bool FirstPage
        {
            set
            {
                if (value)
                {
                    this.pIndex = 1;
                    SetData();
                }
            }
        }

        /// <summary>
        /// 用外部控制上一页功能
        /// </summary>
        public bool PrevPage
        {
            set
            {
                // No change is made at page 1.
                if (value && this.pIndex > 1)
                {
                    this.pIndex--;
                    SetData();
                }
            }
        }

        /// <summary>
        /// 用外部控制下一页功能
        /// </summary>
        public bool NextPage
        {
            set
            {
                // No change is made on the last page.
                if (value && this.pIndex < this.maxPageCount)
                {
                    this.pIndex++;
                    SetData();
                }
            }
        }

        /// <summary>
        /// 用外部控制末页功能
        /// </summary>
        public bool LastPage
        {
            set
            {
                if (value)
                {
                    // An empty data set leaves pIndex at 0 here.
                    this.pIndex = this.maxPageCount;
                    SetData();
                }
            }

        }

        #endregion 公共方法结束

        #region 事件

        #region 按钮事件

        /// <summary>
        /// 首页事件
        /// </summary>
        private void btnFirst_Click(object sender, EventArgs e)
        {
            this.FirstPage = true;
        }

        private void btnFirst_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// 上一页事件
        /// </summary>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            this.PrevPage = true;
        }

        private void btnPrev_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// 下一页事件
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            this.NextPage = true;
        }

        private void btnNext_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// 末页事件
        /// </summary>
        private void btnLast_Click(object sender, EventArgs e)
        {
            this.LastPage = true;
        }

        private void btnLast_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }
        #endregion 按钮事件结束

        /// <summary>
        /// 设置最大页数
        /// </summary>
        private void SetMaxPageCount()
        {
            pageSize = GetFixedPageSize(pageSize);
            // Rounds up: 25 rows of 10 gives 2 full pages, and the leftover 5 make it 3.
            int count = dataSource.Length / pageSize;
            int count2 = count * pageSize;
            if (dataSource.Length != count2)
            {
                count = dataSource.Length < count2 ? --count : ++count;
            }
            this.maxPageCount = count;
            this.allNum = dataSource.Length;
        }

        /// <summary>
        /// 按用户指定页数进入分页
        /// </summary>
        private void btnGo_Click(object sender, RoutedEventArgs e)
        {
            // Only ASCII digit strings go on to parsing; anything else just clears the box.
            if (IsNumber(this.pageGo.Text))
            {
                int pageIndex;
                if (!int.TryParse(this.pageGo.Text, out pageIndex))
                {
                    // An overflowing number becomes int.MaxValue, which the clamp turns into the
                    // last page.
                    pageIndex = int.MaxValue;
                }
                pIndex = pageIndex;
                if (pageIndex > maxPageCount)
                {
                    pIndex = maxPageCount;
                }
                else if (pIndex < 1)
                {
                    pIndex = 1;
                }
                SetData();
            }
            this.pageGo.Text = string.Empty;
        }

        private void tbl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            TextBlock tbl = sender as TextBlock;
            if (tbl != null)
            {
                // The clamp keeps the parsed number within 1 to maxPageCount.
                pIndex = int.Parse(tbl.Text);
                if (pIndex > maxPageCount)
                {
                    pIndex = maxPageCount;
                }
                else if (pIndex < 1)
                {
                    pIndex = 1;
                }
                SetData();
            }
        }

        private void tbl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }
        #endregion 事件结束

        private static Regex regNumber = new Regex("^[0-9]+$");
		/// <summary>
        /// 检测是否只有数字
        /// </summary>
        /// <param name="valString"></param>
        /// <returns></returns>
        private bool IsNumber(string valString)
        {
            return regNumber.IsMatch(valString);
        }

        #region 注册事件
        private void Pager_OnLoaded(object sender, RoutedEventArgs e)
        {

            btnFirst.MouseLeftButtonUp += new MouseButtonEventHandler(btnFirst_Click);
            btnFirst.MouseLeftButtonDown += new MouseButtonEventHandler(btnFirst_MouseLeftButtonDown);
            btnPrev.MouseLeftButtonUp += new MouseButtonEventHandler(btnPrev_Click);
            btnPrev.MouseLeftButtonDown += new MouseButtonEventHandler(btnPrev_MouseLeftButtonDown);
            btnNext.MouseLeftButtonUp += new MouseButtonEventHandler(btnNext_Click);
            btnNext.MouseLeftButtonDown += new MouseButtonEventHandler(btnNext_MouseLeftButtonDown);
            btnLast.MouseLeftButtonUp += new MouseButtonEventHandler(btnLast_Click);
            btnLast.MouseLeftButtonDown += new MouseButtonEventHandler(btnLast_MouseLeftButtonDown);
            // Only the go button uses Click; the other four navigate on mouse-up.
            btnGo.Click += new RoutedEventHandler(btnGo_Click);
        }
        #endregion 注册事件

        #region 注销事件
        private void Pager_Unloaded(object sender, RoutedEventArgs e)
        {

            // Removes exactly the handlers that Pager_OnLoaded added.
            btnFirst.MouseLeftButtonUp -= new MouseButtonEventHandler(btnFirst_Click);
            btnFirst.MouseLeftButtonDown -= new MouseButtonEventHandler(btnFirst_MouseLeftButtonDown);
            btnPrev.MouseLeftButtonUp -= new MouseButtonEventHandler(btnPrev_Click);
            btnPrev.MouseLeftButtonDown -= new MouseButtonEventHandler(btnPrev_MouseLeftButtonDown);
            btnNext.MouseLeftButtonUp -= new MouseButtonEventHandler(btnNext_Click);
            btnNext.MouseLeftButtonDown -= new MouseButtonEventHandler(btnNext_MouseLeftButtonDown);
            btnLast.MouseLeftButtonUp -= new MouseButtonEventHandler(btnLast_Click);
            btnLast.MouseLeftButtonDown -= new MouseButtonEventHandler(btnLast_MouseLeftButtonDown);
            btnGo.Click -= new RoutedEventHandler(btnGo_Click);
        }
        #endregion 注销事件


    }
}
