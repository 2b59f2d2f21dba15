/*
 * Searches the rows of a ParameterView and keeps a history of search texts. Assigning SearchValue
 * starts a search on a BackgroundWorker: rows are scanned from just after the current selection,
 * wrapping around, and each row's Name, Desc and Path are compared with the text in SearchTag
 * order. The completion handler selects and scrolls to the first match, or logs a warning and
 * focuses the view. History is held newest first in SearchHistoryList, capped at 25 entries, read
 * from an XML file under the user's application data folder at construction, and written back only
 * when SaveSearchHistory is called.
 */
namespace Bravevia.Phoenix.UI.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Xml.Linq;

    using Bravevia.Phoenix.Framework;
    using Bravevia.Phoenix.LogService;
    using Bravevia.Phoenix.Localization;
    using Bravevia.Phoenix.UI.Interactions;

    /// <summary>
    /// SearchContext, 实现查找页面数据和查询历史列表功能
    /// </summary>
    public class SearchContext : INotifyPropertyChanged
    {
        /// <summary>
        /// 最左历史记录条数
        /// </summary>
        private const int MAX_COUNT = 25;

        /// <summary>
        /// ParameterHistoryFolder
        /// </summary>
        private static string historyFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MelroRix\\Parameter");

        /// <summary>
        /// SearchHistoryFile(xml)
        /// </summary>
        private string historyFilePath = Path.Combine(historyFolderPath, "SearchHistory.xml");

        /// <summary>
        /// 查询模式（默认按"参数描述"和"参数值"查询所有满足条件的参数）
        /// </summary>
        private string searchTag = "Desc,Path,Name";

        /// <summary>
        /// search value
        /// </summary>
        private string searchValue = string.Empty;

        /// <summary>
        /// selected index
        /// </summary>
        private int selectedIndex = -1;

        /// <summary>
        /// Init
        /// </summary>
        /// <param name="view">parameter view</param>
        public SearchContext(ParameterView view)
        {
            // SearchMethod reads the owner's items and selection, so the view passed in must not
            // be null. History is loaded right away, before the view binds to the list.
            this.Owner = view;
            this.SearchHistoryList = new ObservableCollection<string>();
            this.LoadSearchHistory();
        }

        /// <summary>
        /// parentView
        /// </summary>
        private ParameterView Owner { get; set; }

        /// <summary>
        /// 查询模式
        /// </summary>
        public string SearchTag
        {
            get
            {
                return this.searchTag;
            }

            set
            {
                // Assigning the current tag does nothing. No change notification is raised in
                // either case.
                if (this.searchTag.ToString() == value)
                {
                    return;
                }

                this.searchTag = value;
            }
        }

        /// <summary>
        ///查询值
        /// </summary>
        public string SearchValue
        {
            get
            {
                return this.searchValue;
            }

            set
            {
                // Null is ignored. An empty string is passed to SearchMethod, which rejects it
                // with a warning.
                if (value == null)
                {
                    return;
                }

                // The search runs before the equality test, so entering the same text again finds
                // the next match without touching the history.
                this.SearchMethod(value);
                if (this.searchValue == value)
                {
                    return;
                }

                // Only a text that differs from the last one is stored and moved to the front of
                // the history.
                this.searchValue = value;
                this.AddSearchHistory(value);
            }
        }

        /// <summary>
        /// SelectedIndex
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return this.selectedIndex;
            }

            set
            {
                // Change notifications fire only when the index really changes.
                if (this.selectedIndex == value)
                {
                    return;
                }

                this.selectedIndex = value;
                this.OnPropertyChanged("SelectedIndex");
            }
        }

        /// <summary>
        /// 查询历史列表
        /// </summary>
        public ObservableCollection<string> SearchHistoryList { get; set; }

        /// <summary>
        /// 从XML文件中读取历史查询记录，先去重然后最多读取Max_Count个
        /// </summary>
        private void LoadSearchHistory()
        {
            try
            {
                /// 检查存储查询历史记录的目录是否存在
                if (!Directory.Exists(historyFolderPath))
                {
                    // A missing folder or file leaves the history empty, with no error.
                    return;
                }

                /// return if history file do not exist
                if (!File.Exists(historyFilePath))
                {
                    return;
                }

                using (Stream fs = AtomicFileService.AtomicReadEx(historyFilePath, false))
                {
                    XElement context = XElement.Load(fs);
                    if (context.Name == "Items")
                    {
                        foreach (XElement el in context.Elements("Item"))
                        {
                            // An Item without a SearchValue attribute throws here, which sends
                            // control to the catch below.
                            string str = el.Attribute("SearchValue").Value;
                            if (string.IsNullOrWhiteSpace(str))
                            {
                                continue;
                            }

                            // Duplicates in the file are skipped, and the first occurrence keeps
                            // its position.
                            if (!this.SearchHistoryList.Contains(str))
                            {
                                this.SearchHistoryList.Add(str);
                            }

                            // get MAX_COUNT items at most
                            if (this.SearchHistoryList.Count > MAX_COUNT)
                            {
                                this.SearchHistoryList.RemoveAt(MAX_COUNT);
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any read failure, such as malformed XML or a missing attribute, deletes the
                // history file after resetting its attributes. Entries already loaded stay in the
                // list.
                if (File.Exists(historyFilePath))
                {
                    File.SetAttributes(historyFilePath, FileAttributes.Normal);
                    File.Delete(historyFilePath);
                }
            }
        }

        /// <summary>
        /// 往查询列表添加记录
        /// </summary>
        /// <param name="value">查询名称</param>
        private void AddSearchHistory(string value)
        {
            // Blank text is never recorded.
            if (string.IsNullOrWhiteSpace(value))
            {
                return;
            }

            // must set the index temporarily to -1 here because of ItemTemplate of ComBox must be distinct.
            this.SelectedIndex = -1;

            if (this.SearchHistoryList.Contains(value))
            {
                // An existing entry is moved rather than duplicated. For example, searching for
                // text already at index 3 removes it there and reinserts it at index 0.
                this.SearchHistoryList.Remove(value);
            }

            this.SearchHistoryList.Insert(0, value);
            if (this.SearchHistoryList.Count > MAX_COUNT)
            {
                // Only one entry is added per call, so dropping the single item at index 25
                // restores the cap by removing the oldest.
                this.SearchHistoryList.RemoveAt(MAX_COUNT);
            }

            // Selects the entry just inserted at the front.
            this.SelectedIndex = 0;
        }

        /// <summary>
        /// 保存查询历史列表
        /// </summary>
        public void SaveSearchHistory()
        {
            try
            {
                // An empty list writes nothing, so an existing file keeps its previous contents.
                if (this.SearchHistoryList.Count == 0)
                {
                    return;
                }

                if (!Directory.Exists(historyFolderPath))
                {
                    Directory.CreateDirectory(historyFolderPath);
                }

                // Writes the same Items/Item/SearchValue layout that LoadSearchHistory reads, in
                // the list's newest-first order.
                XElement tempEl = new XElement("Items");
                foreach (string str in this.SearchHistoryList)
                {
                    XElement newEl = new XElement(
                        "Item",
                        new XAttribute("SearchValue", str));
                    tempEl.Add(newEl);
                }

                /// first save to memory stream, then save to file by AtomicFile.
                using (MemoryStream ms = new MemoryStream())
                {
                    tempEl.Save(ms);
                    AtomicFileService.AtomicWriteEx(this.historyFilePath, ms);
                }
            }
            catch (Exception ex)
            {
                LogService.Log.Warning(string.Format(Localizer.LS("UI.Controls.xxExceptionMessage", "{0}异常，异常信息：{1}"), "SearchContext", ex.Message));
            }
        }

        /// <summary>
        /// 根据某描述、编号、名称 查询参数条目
        /// </summary>
        /// <param name="value">描述、编号或名称</param>
        /// <param name="direction">方向</param>
        internal void SearchMethod(string value, SearchDirection direction = SearchDirection.Down)
        {
            // Blank text is rejected with a warning and no search is started.
            if (string.IsNullOrWhiteSpace(value))
            {
                LogService.Log.Warning(Localizer.LS("UI.Controls.SearchDataNotNull", "查询数据不能为空！"));
                return;
            }

            // DoWork runs on a worker thread. RunWorkerCompleted runs on the synchronization
            // context captured by RunWorkerAsync, so when called from the UI thread it can set the
            // selection.
            using (BackgroundWorker bk = new BackgroundWorker())
            {
                bk.DoWork += new DoWorkEventHandler(
                    (object o, DoWorkEventArgs e) =>
                    {
                        // The argument is the SearchParameterData snapshot built below, holding
                        // the items, the selected index and the selected row.
                        SearchParameterData data = e.Argument as SearchParameterData;
                        System.Windows.Controls.ItemCollection parameterContext = data.PContext;
                        if (parameterContext.Count <= 0)
                        {
                            return;
                        }

                        /// has chinese
                        bool hasChinese = false;
                        // The pattern matches one character in the range U+4E00 to U+9FA5. Any
                        // such character in the search text turns off first-character matching in
                        // SearchObject.
                        Regex regex = new Regex("^[\u4e00-\u9fa5]$");
                        foreach (char c in value)
                        {
                            if (regex.IsMatch(c.ToString()))
                            {
                                hasChinese = true;
                                break;
                            }
                        }

                        object picked = null;
                        if (direction == SearchDirection.Down)
                        {
                            int count = parameterContext.Count;
                            // Rows after the selection are checked first, wrapping to 0 after the
                            // last. For example, with 5 rows and index 2, the order is 3, 4, 0, 1,
                            // then 2, and checking the selected row itself ends the loop.
                            for (int index = data.Index; index < count; index++)
                            {
                                int next = index + 1;
                                if (next >= count)
                                {
                                    // Setting index to -1 makes the loop's increment continue from
                                    // row 0 on the next pass.
                                    index = -1;
                                    next = 0;
                                }

                                picked = parameterContext[next] as ParameterContext;
                                e.Result = this.SearchObject(picked as ParameterContext, value, hasChinese);
                                if (e.Result != null)
                                {
                                    break;
                                }

                                // The scan stops after one full circle. With nothing selected
                                // (index -1), the rows are checked from 0 and the scan stops after
                                // the last row.
                                if (picked == data.Context || (data.Index < 0 && next == count - 1))
                                {
                                    break;
                                }
                            }
                        }
                        else if (direction == SearchDirection.Up)
                        {
                            int count = parameterContext.Count;
                            // With nothing selected, the scan starts at the last row. For example,
                            // with 5 rows and index 2, the order is 1, 0, 4, 3, then 2, and
                            // checking the selected row itself ends the loop.
                            for (int index = data.Index < 0 ? count : data.Index; index > -1; index--)
                            {
                                int prior = index - 1;
                                if (prior < 0)
                                {
                                    // Setting index to count makes the loop's decrement continue
                                    // from the last row on the next pass.
                                    index = count;
                                    prior = count - 1;
                                }

                                picked = parameterContext[prior] as ParameterContext;
                                e.Result = this.SearchObject(picked as ParameterContext, value, hasChinese);
                                if (e.Result != null)
                                {
                                    break;
                                }

                                // The scan stops after a full circle, or at row 0 when nothing was
                                // selected.
                                if (picked == data.Context || (data.Index < 0 && prior == 0))
                                {
                                    break;
                                }
                            }
                        }
                    });

                bk.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                (object o, RunWorkerCompletedEventArgs e) =>
                {
                    if (e.Error != null)
                    {
                        // An exception from the worker is logged here, and focus returns to the
                        // view.
                        LogService.Log.Warning(string.Format(Localizer.LS("UI.Controls.xxExceptionMessage", "{0}异常，异常信息：{1}"), "SearchContext", e.Error.Message));
                        this.Owner.Focus();
                        return;
                    }

                    if (e.Result == null)
                    {
                        LogService.Log.Warning(Localizer.LS("UI.Controls.UnfindSearchingParameter", "未找到查询的参数！"));
                        this.Owner.Focus();
                        return;
                    }

                    // The match becomes the view's selection and is scrolled into sight. The
                    // history is updated separately by the SearchValue setter.
                    this.Owner.SelectedItem = e.Result;
                    this.Owner.ScrollIntoView(this.Owner.SelectedItem);
                });

                SearchParameterData data = new SearchParameterData();
                data.PContext = this.Owner.Items;
                data.Level = this.Owner.LevelFilter;
                data.DataLevel = this.Owner.DataFilter;
                // The selected index and item are taken before the worker starts, and the scan
                // uses these values as its starting point and end marker.
                data.Index = this.Owner.SelectedIndex;
                data.Context = this.Owner.SelectedItem as ParameterContext;
                bk.RunWorkerAsync(data);
            }
        }

        /// <summary>
        /// 根据参数查找参数条目
        /// </summary>
        /// <param name="item">参数集字典</param>
        /// <param name="value">参数描述</param>
        /// <returns>参数条目</returns>
        private ParameterContext SearchObject(ParameterContext item, string value, bool hasChinese)
        {
            // 依次根据"Name"、"Desc"、"Path"查找
            List<string> paramNames = this.SearchTag.Split(',').ToList();
            // Only the exact names Name, Desc and Path are recognised. Anything else, including a
            // name with a leading space after a comma, compares against an empty string and is
            // skipped.
            foreach (string param in paramNames)
            {
                string str = string.Empty;
                if (param == "Name")
                {
                    str = item.Name;
                }
                else if (param == "Desc")
                {
                    str = item.Desc;
                }
                else if (param == "Path")
                {
                    str = item.Path;
                }

                // Empty or whitespace-only fields are skipped, so the next tag is tried.
                if (string.IsNullOrWhiteSpace(str))
                {
                    continue;
                }

                // 防止出现大小写分开的情况
                if (str.ToUpper().Contains(value.ToUpper()))
                {
                    return item;
                }
                else
                {
                    // When the field does not contain the text and the text has no characters from
                    // the range tested above, Name and Desc get a second try through
                    // FirstCharMatch. Path never does.
                    if (param == "Name" || param == "Desc")
                    {
                        // if inputed value contains no chinese, when find "desc" or "name"
                        if (!hasChinese)
                        {
                            if (this.FirstCharMatch(value, str))
                            {
                                return item;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// whether the first chars of checkstring contain the input value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="checkstring">The checkstring.</param>
        /// <returns>true:if the first chars of checkstring contain the value</returns>
        private bool FirstCharMatch(string value, string checkstring)
        {
            // The search text is upper-cased before the containment test, while the string
            // returned by GetFirstCharString is compared as it is returned.
            if (ChineseForPY.GetFirstCharString(checkstring).Contains(value.ToUpper()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// SearchParameterData
        /// </summary>
        public class SearchParameterData
        {
            /// <summary>
            /// parmeterCollection
            /// </summary>
            public System.Windows.Controls.ItemCollection PContext;

            /// <summary>
            /// Level
            /// </summary>
            public string Level;

            /// <summary>
            /// Data Level
            /// </summary>
            public string DataLevel;

            /// <summary>
            /// index
            /// </summary>
            public int Index;

            /// <summary>
            /// selected context
            /// </summary>
            public ParameterContext Context;
        }

        /// <summary>
        /// SearchDirection
        /// </summary>
        public enum SearchDirection
        {
            /// <summary>
            /// 向下查找
            /// </summary>
            Down,

            /// <summary>
            /// 向上查找
            /// </summary>
            Up,
        }

        /// <summary>
        /// event when property changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Ons the property changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public void OnPropertyChanged(string propertyName)
        {
            // Within this class only SelectedIndex raises the notification. It is public, so
            // callers can raise it for other properties.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
