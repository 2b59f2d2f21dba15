/*
 * Runs a find-next search over a parameter view and keeps a most-recent-first search history.
 * Setting SearchValue calls SearchMethod, which copies the owning view's state into a
 * SearchParameterData. It then scans items on a BackgroundWorker with SearchObject and, on
 * completion, selects and scrolls to the match or logs a warning. A changed value is also pushed
 * to the front of SearchHistoryList, which is capped at MAX_COUNT entries. The history is read
 * from an XML file under the application data folder in the constructor, and written back only
 * when SaveSearchHistory is called.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Collections.ObjectModel;

using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.Framework;
namespace Bravevia.Phoenix.Wood.UI.Controls
{
    public class SearchContext : INotifyPropertyChanged
    {
        #region Fields
        /// <summary>
        /// Upper bound on SearchHistoryList entries, enforced both while loading and on each add.
        /// </summary>
        private const int MAX_COUNT = 25;
        /// <summary>
        /// Static, so it is shared by all instances; both LoadSearchHistory and SaveSearchHistory
        /// use it and the file path built from it.
        /// </summary>
        private static string historyFolderPath =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"MelroRix\Parameter");
        private string historyFilePath = Path.Combine(historyFolderPath, "SearchHistory.xml");
        /// <summary>
        /// Comma-separated field names that SearchObject checks in this order; any name other than
        /// the four it recognises is skipped.
        /// </summary>
        private string searchTag = "Desc,Path,Name,Number";
        private string searchValue = string.Empty;
        /// <summary>
        /// -1 means no history entry is selected.
        /// </summary>
        private int selectedIndex = -1;
        #endregion Fields

        #region Initialize
        /// <summary>
        /// Loading in the constructor fills SearchHistoryList before any binding reads it.
        /// </summary>
        public SearchContext(ParameterView view)
        {
            Owner = view;
            SearchHistoryList = new ObservableCollection<string>();
            LoadSearchHistory();
        }
        #endregion Initialize

        #region Properties
        private ParameterView Owner { get; set; }
        public ObservableCollection<string> SearchHistoryList { get; set; }
        public string SearchTag
        {
            get { return searchTag; }
            set
            {
                // Changing the tags raises no notification; SearchObject reads the new list the
                // next time it runs.
                if (searchTag.ToString() == value) return;
                searchTag = value;
            }
        }
        public string SearchValue
        {
            get { return searchValue; }
            set
            {
                if (value == null)
                    return;
                // The search runs before the equality check. Assigning the same text again repeats
                // the search from the current selection, acting as find-next, while the history
                // only changes when the text differs. Null is ignored outright, and blank text
                // reaches SearchMethod, which logs a warning.
                SearchMethod(value);
                if (searchValue == value) return;
                searchValue = value;
                AddSearchHistory(value);
            }
        }
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (selectedIndex == value) return;
                selectedIndex = value;
                OnPropertyChanged("SelectedIndex");
            }
        }
        #endregion Properties

        #region Event
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion Event

        #region Method
        internal void SearchMethod(string value, SearchDirection direction = SearchDirection.Down)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                LogService.Log.Warning(Localizer.LS("UI.Controls.SearchDataNotNull", "查询数据不能为空！"), null);
                return;
            }
            using (BackgroundWorker worker = new BackgroundWorker())
            {
                worker.DoWork += (o, e) =>
                {
                    SearchParameterData spd = e.Argument as SearchParameterData;
                    bool hasChinese = false;
                    // A query counts as Chinese if any character falls in the CJK unified
                    // ideograph range; such queries skip the FirstCharMatch fallback in
                    // SearchObject.
                    Regex checkChiese = new Regex(@"^[\u4e00-\u9fa5]$");
                    foreach (char ch in value)
                    {
                        if (checkChiese.IsMatch(ch.ToString()))
                        {
                            hasChinese = true;
                            break;
                        }
                    }
                    ParameterContext result = null;
                    // When the view is not showing all data, the search covers the full parameter
                    // set instead of the shown items. The first non-node match in set order wins,
                    // regardless of direction or the current selection.
                    if (!spd.IsDataAll)
                    {
                        var data = spd.PContextAll.Where(par =>
                                    {
                                        // An empty Level yields no candidates at all. A parameter
                                        // qualifies when its controller type is None or equals the
                                        // view's, and when any comma-separated level appears in
                                        // its Tags.
                                        string[] levels = string.IsNullOrEmpty(spd.Level) ? null : spd.Level.Split(',');
                                        if (levels == null)
                                            return false;
                                        var ppInfo = par.ParameterPathInfo;
                                        if (ppInfo == null)
                                            return false;
                                        if (ppInfo.ControllerType != BusType.None
                                        && ppInfo.ControllerType != spd.ControllerType)
                                            return false;
                                        foreach (string level in levels)
                                        {
                                            if (par.Tags.Contains(level))
                                                return true;
                                        }
                                        return false;
                                    }).ToList();
                        for (int i = 0, x = data.Count; i < x; i++)
                        {
                            result = data[i] as ParameterContext;
                            if (result.IsNode) continue;
                            e.Result = SearchObject(result, value, hasChinese);
                            if (e.Result != null) break;
                        }
                        return;
                    }
                    // On this path the walk is circular over the shown items, starting next to the
                    // current selection.
                    var itemCollection = spd.PContext as ItemCollection;
                    if (itemCollection.Count <= 0)
                        return;
                    if (direction == SearchDirection.Down)
                    {
                        var total = itemCollection.Count;
                        // Example for Down with total 5 and Index 3: the visited indices are 4, 0,
                        // 1, 2, 3. When index reaches total, i is set to -1, so the increment
                        // makes the next index 1. With no selection (Index -1) the walk starts at
                        // 0, and visited caps it at total steps.
                        for (int i = spd.Index, visited = 0; i < total && visited < total; i++, visited++)
                        {
                            var index = i + 1;
                            if (index >= total)
                            {
                                i = -1;
                                index = 0;
                            }
                            result = itemCollection[index] as ParameterContext;
                            if (result.IsNode) continue;
                            e.Result = SearchObject(result, value, hasChinese);
                            // Reaching the originally selected item ends the walk after one lap;
                            // that item is still returned if it matches.
                            if (e.Result != null
                                || result == spd.Context)
                                break;
                        }
                    }
                    else if (direction == SearchDirection.Up)
                    {
                        var total = itemCollection.Count;
                        // Example for Up with total 5 and Index 1: the visited indices are 0, 4,
                        // 3, 2, 1. When index drops below zero, i becomes total, so the decrement
                        // makes the next index total - 2.
                        for (int i = spd.Index, visited = 0; i > -1 && visited < total; i--, visited++)
                        {
                            var index = i - 1;
                            if (index < 0)
                            {
                                i = total;
                                index = total - 1;
                            }
                            result = itemCollection[index] as ParameterContext;
                            if (result.IsNode) continue;
                            e.Result = SearchObject(result, value, hasChinese);
                            if (e.Result != null
                                || result == spd.Context)
                                break;
                        }
                    }
                };
                // BackgroundWorker raises this on the starting thread when that thread has a
                // synchronization context, such as the WPF dispatcher, so the view can be updated
                // here.
                worker.RunWorkerCompleted += (o, e) =>
                {
                    if (e.Result == null)
                    {
                        LogService.Log.Warning(Localizer.LS("UI.Controls.UnfindSearchingParameter", "未找到查询的参数！"), null);
                        Owner.Focus();
                        return;
                    }
                    // The full-set path can return a parameter from outside the filtered items, so
                    // the filter is switched to "All" before the item is selected.
                    if (!Owner.IsDataAll)
                        Owner.DataFilter = "All";
                    Owner.SelectedItem = e.Result;
                    Owner.ScrollIntoView(Owner.SelectedItem);
                };
                // The view's state is copied into spd on the calling thread before the worker
                // starts; DoWork reads only this snapshot plus the captured value and direction.
                SearchParameterData spd = new SearchParameterData();
                spd.PContext = Owner.Items;
                spd.Level = Owner.LevelFilter;
                spd.DataLevel = Owner.DataFilter;
                spd.Index = Owner.SelectedIndex;
                spd.Context = Owner.SelectedItem as ParameterContext;
                spd.PContextAll = Owner.ParameterSetContext;
                spd.IsDataAll = Owner.IsDataAll;
                spd.ControllerType = Owner.ControllerType;
                worker.RunWorkerAsync(spd);
            }
        }

        /// <summary>
        /// Returns item on the first tag whose field contains value, ignoring case through ToUpper.
        /// For Name and Desc, a non-Chinese query also gets the FirstCharMatch test. Returns null
        /// when no tag matches or every checked field is blank.
        /// </summary>
        private ParameterContext SearchObject(ParameterContext item, string value, bool hasChinese)
        {
            var tags = SearchTag.Split(',').ToList();

            foreach (var tag in tags)
            {
                var info = string.Empty;
                if (tag == "Name")
                    info = item.Name;
                else if (tag == "Desc")
                    info = item.Desc;
                else if (tag == "Path")
                    info = item.Path;
                else if (tag == "Number")
                    info = item.Number;
                if (string.IsNullOrWhiteSpace(info))
                    continue;
                if (info.ToUpper().Contains(value.ToUpper()))
                    return item;
                if (tag == "Name" || tag == "Desc")
                {
                    if (!hasChinese && FirstCharMatch(value, info))
                        return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Tests whether the uppercased query occurs as a substring of the string
        /// ChineseForPY.GetFirstCharString builds from checkstring.
        /// </summary>
        private bool FirstCharMatch(string value, string checkstring)
        {
            if (ChineseForPY.GetFirstCharString(checkstring).Contains(value.ToUpper()))
                return true;
            return false;
        }

        private void LoadSearchHistory()
        {
            try
            {
                if (!Directory.Exists(historyFolderPath))
                {
                    return;
                }
                if (!File.Exists(historyFilePath))
                {
                    return;
                }
                using (Stream stream = AtomicFileService.AtomicReadEx(historyFilePath, false))
                {
                    XElement xRoot = XElement.Load(stream);
                    // The expected layout is an Items root with Item children, each carrying a
                    // SearchValue attribute; any other root leaves the list empty.
                    if (xRoot.Name == "Items")
                    {
                        foreach (var item in xRoot.Elements("Item"))
                        {
                            // A missing attribute throws here, which lands in the catch below.
                            var searchValue = item.Attribute("SearchValue").Value;
                            if (!string.IsNullOrWhiteSpace(searchValue))
                            {
                                // Duplicates and blank values are skipped, and file order is
                                // preserved.
                                if (!SearchHistoryList.Contains(searchValue))
                                    SearchHistoryList.Add(searchValue);
                                // Once a 26th entry is added, it is removed and loading stops, so
                                // at most MAX_COUNT entries are kept.
                                if (SearchHistoryList.Count > MAX_COUNT)
                                {
                                    SearchHistoryList.RemoveAt(MAX_COUNT);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any failure while reading discards the history file. Attributes are reset first
                // so that a read-only file can be deleted, and the next save recreates it.
                if (File.Exists(historyFilePath))
                {
                    File.SetAttributes(historyFilePath, FileAttributes.Normal);
                    File.Delete(historyFilePath);
                }
            }
        }

        /// <summary>
        /// Moves value to the front, dropping any earlier copy and any entry beyond MAX_COUNT. For
        /// example, [a, b, c] with value c becomes [c, a, b].
        /// </summary>
        private void AddSearchHistory(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return;
            // Resetting to -1 before setting 0 makes the setter raise PropertyChanged even when
            // index 0 was already selected, so bound controls reselect the new top entry.
            SelectedIndex = -1;
            if (SearchHistoryList.Contains(value))
                SearchHistoryList.Remove(value);
            SearchHistoryList.Insert(0, value);
            if (SearchHistoryList.Count > MAX_COUNT)
                SearchHistoryList.RemoveAt(MAX_COUNT);
            SelectedIndex = 0;
        }

        public void SaveSearchHistory()
        {
            try
            {
                // An empty history writes nothing, so an existing file stays as it was.
                if (SearchHistoryList.Count == 0)
                {
                    return;
                }
                if (!Directory.Exists(historyFolderPath))
                {
                    Directory.CreateDirectory(historyFolderPath);
                }
                XElement xRoot = new XElement("Items");
                foreach (var searchValue in SearchHistoryList)
                {
                    XElement xItem = new XElement("Item",
                           new XAttribute("SearchValue", searchValue));
                    xRoot.Add(xItem);
                }
                using (MemoryStream stream = new MemoryStream())
                {
                    xRoot.Save(stream);
                    // The whole document is serialized into memory first and handed to
                    // AtomicFileService in one call.
                    AtomicFileService.AtomicWriteEx(historyFilePath, stream);
                }
            }
            catch (Exception ex)
            {
                // Errors are passed to the UI exception handler instead of propagating to the
                // caller.
                UIException.UIExceptionUtil.UIExceptionHandler("SearchContext", ex);
            }
        }
        #endregion Method

        #region Nested Types
        /// <summary>
        /// Snapshot of the owning view, passed to the worker as its argument. Index and Context
        /// mark the starting selection, PContext holds the shown items, and PContextAll holds the
        /// full set.
        /// </summary>
        public class SearchParameterData
        {
            public ItemCollection PContext;
            public ParameterSetContext PContextAll;
            public BusType ControllerType;
            public string Level;
            public string DataLevel;
            public bool IsDataAll;
            public int Index;
            public ParameterContext Context;
        }
        /// <summary>
        /// Direction of the circular walk through the shown items; it is ignored when the full set
        /// is searched.
        /// </summary>
        public enum SearchDirection
        {
            Down,
            Up,
        }
        #endregion
    }
}
