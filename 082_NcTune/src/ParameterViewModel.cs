/*
 * Drives the parameter table: it searches and filters a ParameterSet, keeps a most-recent-first
 * search history, tracks which parameters are marked as common, and moves the selection through
 * the shown rows. SearchCommand and CancleCommand change SearchValue, which is pushed into the
 * ParameterSet, and then call SearchMethed. SearchMethed applies SelectTag as the filter,
 * refreshes the view, picks a row through DoSelectedItem and records the history. The commands
 * update oldSearchValue and oldSelectedTag only after a successful search, so repeating an
 * unchanged search steps to the next match instead of filtering again. The most recently
 * constructed view model is kept in a static field and returned by Instance. The history is read
 * from XML at construction and written back when the NcTune window closes.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.NcAdapter;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Framework;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Data;
using System.Windows.Forms;
using System.Windows.Input;
using System.Xml;
using System.Xml.Linq;

namespace NcTune
{
    public class SearchCommand : ICommand
    {
        ParameterViewModel pv;
        /// <summary>
        /// The command calls back into the view model it was built with, so it must receive the
        /// instance whose state it changes.
        /// </summary>
        public SearchCommand(ParameterViewModel pv)
        {
            this.pv = pv;
        }
        public event EventHandler CanExecuteChanged
        {
            // Forwarding to CommandManager.RequerySuggested lets WPF re-query CanExecute on its
            // own schedule. Because CanExecute always returns true, bound controls simply stay
            // enabled.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // A null parameter does nothing; any other object is used through its ToString text.
            if (parameter == null)
            {
                return;
            }
            // When the text and the tag set match the last successful search, the filter is not
            // rebuilt. DoSelectedItem just moves the selection to the next shown row, wrapping to
            // the first after the last.
            if (this.pv.oldSearchValue == parameter.ToString() && this.pv.oldSelectedTag == pv.SelectTag)
            {
                this.pv.DoSelectedItem();
                return;
            }
            this.pv.SearchValue = parameter.ToString();
            // On failure oldSearchValue and oldSelectedTag stay unchanged, so the next attempt
            // with the same text runs the full search again rather than only stepping the
            // selection.
            if (!this.pv.SearchMethed(this.pv.SelectTag))
            {
                Log.Warning(ResourceService.GetString("NcTune.Parameter.QueryFailed"));
                return;
            }
            // Recorded only after success, because these two values are what the repeat check
            // above and CancleCommand compare against.
            this.pv.oldSelectedTag = this.pv.SelectTag;
            this.pv.oldSearchValue = this.pv.SearchValue;
        }

    }

    /// <summary>
    /// Clears the search text and the selection, then re-runs the filter with an empty search so
    /// the table shows every row allowed by SelectTag.
    /// </summary>
    public class CancleCommand : ICommand
    {
        ParameterViewModel pv;
        public CancleCommand(ParameterViewModel pv)
        {
            this.pv = pv;
        }
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            this.pv.SearchValue = string.Empty;
            // Clearing SelectedItem first means DoSelectedItem, reached directly or through
            // SearchMethed, selects the first row of the view.
            this.pv.SelectedItem = null;
            // If the last successful search was already empty, the view already shows the
            // unsearched rows, so only the selection is reset.
            if (this.pv.oldSearchValue == string.Empty)
            {
                this.pv.DoSelectedItem();
                return;
            }
            if (!this.pv.SearchMethed(this.pv.SelectTag))
            {
                // On failure the previous search text is restored, but SelectedItem stays cleared.
                this.pv.SearchValue = this.pv.oldSearchValue;
                Log.Warning(ResourceService.GetString("NcTune.Parameter.ClearFailed"));
                return;
            }
            // Recording an empty oldSearchValue makes a second clear skip the re-filter.
            this.pv.oldSearchValue = string.Empty;
            this.pv.oldSelectedTag = this.pv.SelectTag;
        }
    }

    public class ParameterViewModel : INotifyPropertyChanged
    {
        const int MAX_COUNT = 25;     // 查询历史的最大条数

        // 是否是常用参数
        bool isCommon;

        /// <summary>
        /// Backing list for commonParamPathList. It is null until the first read, then cached for
        /// the life of the view model.
        /// </summary>
        List<string> _commonParamPathList;

        /// <summary>
        /// Set by every constructor call, so it holds the most recently built view model.
        /// </summary>
        static ParameterViewModel instance;

        // 搜索历史路径
        string searchHisPath = (string)SD.PropertyService.ConfigDirectory;
        /// <summary>
        /// Full path of the history file, filled in by the constructor as the config directory plus
        /// Parameter\SearchHistory.xml.
        /// </summary>
        string saveHisPath = string.Empty;

        ParameterSet parameterSet;

        /// <summary>
        /// Caption for the common-parameter toggle. It starts as the "set" text and is switched by
        /// UpdateCommon.
        /// </summary>
        string setCommon = ResourceService.GetString("NcTune.Parameter.SetCommon");

        ICommand searchCommand;
        ICommand cancleCommand;

        string searchValue = string.Empty;

        // 表格选择项
        ParameterEntity selectedItem;

        /// <summary>
        /// Search text of the last successful search or clear. Both commands compare against it to
        /// decide whether the filter needs rebuilding.
        /// </summary>
        public string oldSearchValue = string.Empty;

        /// <summary>
        /// Raw names of the two authority filters. Each becomes a selected entry in FilterAuthList,
        /// and their text starts the result of UpdateFilterTags.
        /// </summary>
        List<string> filterAuthList = new List<string>() { "Manufacturer", "Operator" };

        public ParameterViewModel(string conditionTag = null)
        {
            // Stored before anything else, so any call to Instance made during the rest of
            // construction returns this object.
            instance = this;

            parameterSet = new ParameterSet(conditionTag);
            // The default view is the same one WPF uses for controls bound directly to
            // parameterSet, so the Path sort added here applies to them as well.
            ParameterSetCollection = CollectionViewSource.GetDefaultView(parameterSet);
            ParameterSetCollection.SortDescriptions.Clear();
            ParameterSetCollection.SortDescriptions.Add(new SortDescription("Path", ListSortDirection.Ascending));

            this.ParameterEntity = ParameterEntity.Create();

            searchCommand = new SearchCommand(this);
            cancleCommand = new CancleCommand(this);

            // Tags holds the root "All" node first, then one child per tag of the parameter set.
            // The child constructor also adds each child to the static TagEntity.List, which is
            // where the root's IsSelected setter looks for children.
            Tags = new List<TagEntity>();
            TagEntity root = new TagEntity("All");
            root.IsSelected = true;
            root.IsNode = true;
            Tags.Add(root);
            foreach (var item in this.parameterSet.Tags)
            {
                TagEntity t = new TagEntity(item, root);
                Tags.Add(t);
            }

            // Authority filters are nodes without children and all start selected, matching the
            // initial selectTag value.
            FilterAuthList = new List<TagEntity>();
            foreach (var item in filterAuthList)
            {
                TagEntity t = new TagEntity(item);
                t.IsNode = true;
                t.IsSelected = true;
                FilterAuthList.Add(t);
            }

            this.saveHisPath = Path.Combine(this.searchHisPath, @"Parameter\SearchHistory.xml");
            SearchValueHistoryList = new ObservableCollection<string>();
            // The history must be read after saveHisPath is set, since ReadSearchHistory opens
            // that path.
            ReadSearchHistory(SearchValueHistoryList);

            // Removing before adding keeps this instance from being subscribed twice to the same
            // event.
            NcAdapter.NcTunesWindow.Closed -= NcTunesWindow_Closed;
            NcAdapter.NcTunesWindow.Closed += NcTunesWindow_Closed;

            SD.ResourceService.LanguageChanged -= ResourceService_LanguageChanged;
            SD.ResourceService.LanguageChanged += ResourceService_LanguageChanged;
        }

        private void ResourceService_LanguageChanged(object sender, EventArgs e)
        {
            // A language change alters the localized tag names, so the displayed tag summary is
            // re-read.
            OnPropertyChanged("DiaplayTag");
        }

        /// <summary>
        /// 新增关闭事件，保存搜索历史
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NcTunesWindow_Closed(object sender, EventArgs e)
        {
            try
            {
                // An empty history writes nothing, so an existing history file keeps its previous
                // content.
                if (this.SearchValueHistoryList.Count == 0)
                {
                    return;
                }
                if (!Directory.Exists(Path.Combine(this.searchHisPath, @"Parameter")))
                {
                    Directory.CreateDirectory(Path.Combine(this.searchHisPath, @"Parameter"));
                }

                // Items are written in list order, most recent first, so reading them back in
                // order restores the same ranking.
                XElement root = new XElement("Items");
                foreach (var item in this.SearchValueHistoryList)
                {
                    XElement element = new XElement("Item", new XAttribute("SearchValue", item));
                    root.Add(element);
                }
                // The XML is built fully in memory and passed as a stream to
                // AtomicFileService.AtomicWriteEx together with saveHisPath.
                using (MemoryStream stream = new MemoryStream())
                {
                    root.Save(stream);
                    AtomicFileService.AtomicWriteEx(this.saveHisPath, stream);
                }
            }
            catch (Exception ex)
            {
                // Any failure while saving is only logged as a warning; closing the window goes
                // on.
                Log.Warning(string.Format(ResourceService.GetString("NcTune.Parameter.xxExceptionMessage"), "ParameterView", ex.Message));
            }

        }

        public bool IsCommon
        {
            get
            {
                return isCommon;
            }
            private set
            {
                // Notifies only on a real change, since UpdateCommon sets this on every selection
                // change.
                if (value == this.isCommon)
                {
                    return;
                }
                this.isCommon = value;
                OnPropertyChanged("IsCommon");
            }
        }

        public string SetCommon
        {
            get
            {
                return this.setCommon;
            }
            private set
            {
                if (value == setCommon)
                {
                    return;
                }
                this.setCommon = value;
                OnPropertyChanged("SetCommon");
            }
        }

        /// <summary>
        /// 获取常用参数集合
        /// </summary>
        List<string> commonParamPathList
        {
            get
            {
                // The file is read only while the list is still null. After a failure the empty
                // list is kept, so a missing or unreadable file is not retried until a new view
                // model is built.
                if (this._commonParamPathList == null)
                {
                    _commonParamPathList = new List<string>();

                    try
                    {
                        // The same path is rebuilt in OnSetCommon when saving.
                        string sharpenCommonParamPath = Path.Combine((string)SD.PropertyService.DataDirectory, @"..\UI\Pages\CommonPara.cfg");
                        XmlDocument doc = new XmlDocument();
                        doc.Load(sharpenCommonParamPath);

                        XmlNode parent = doc["Items"];
                        for (int i = 0; i < parent.ChildNodes.Count; i++)
                        {
                            // Items whose Path attribute is missing or empty are skipped.
                            string path = parent.ChildNodes[i].Attributes["Path"]?.Value;
                            if (!string.IsNullOrEmpty(path))
                            {
                                _commonParamPathList.Add(path);
                            }
                        }
                    }
                    catch { this._commonParamPathList.Clear(); }
                }
                return this._commonParamPathList;
            }
        }

        /// <summary>
        /// 设置常用参数
        /// </summary>
        internal void OnSetCommon()
        {
            // With no selected row there is nothing to toggle.
            if (SelectedItem == null)
            {
                return;
            }

            // IsCommon reflects the last UpdateCommon call for the selected path, so it decides
            // whether this click removes the path or adds it.
            if (IsCommon)
            {
                this.commonParamPathList.Remove(this.SelectedItem.Path);
            }
            else
            {
                this.commonParamPathList.Add(this.SelectedItem.Path);
            }

            // IsCommon and the caption are refreshed before saving, so the UI flips even when the
            // file is not written.
            this.UpdateCommon();

            // 保存起来
            string sharpenCommonParamPath = Path.Combine((string)SD.PropertyService.DataDirectory, @"..\UI\Pages\CommonPara.cfg");
            // The file is rewritten only when it already exists; otherwise the change lives only
            // in the in-memory list.
            if (File.Exists(sharpenCommonParamPath))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(sharpenCommonParamPath);

                XmlElement parent = doc["Items"];
                // RemoveAll drops the attributes of Items as well as its children, which is why
                // TableName is set again before the paths are written back.
                parent.RemoveAll();

                parent.SetAttribute("TableName", "Users.Parameter");
                foreach (string path in this.commonParamPathList)
                {
                    XmlElement element = doc.CreateElement("Item");
                    element.SetAttribute("Path", path);
                    parent.AppendChild(element);
                }
                doc.Save(sharpenCommonParamPath);
            }
        }

        private void UpdateCommon()
        {
            // Requires SelectedItem to be non-null; both callers check this first.
            if (this.commonParamPathList.Contains(this.SelectedItem.Path))
            {
                this.IsCommon = true;
                SetCommon = ResourceService.GetString("NcTune.Parameter.DesetCommon");
            }
            else
            {
                this.IsCommon = false;
                SetCommon = ResourceService.GetString("NcTune.Parameter.SetCommon");
            }
        }

        /// <summary>
        /// 查询历史记录
        /// </summary>
        public ObservableCollection<string> SearchValueHistoryList { get; set; }

        /// <summary>
        /// 读取搜索历史
        /// </summary>
        /// <param name="collection"></param>
        private void ReadSearchHistory(ObservableCollection<string> collection)
        {
            try
            {
                // A missing folder or file leaves the collection empty.
                if (!Directory.Exists(Path.Combine(this.searchHisPath, @"Parameter")))
                {
                    return;
                }
                if (!File.Exists(this.saveHisPath))
                {
                    return;
                }
                using (Stream stream = AtomicFileService.AtomicReadEx(saveHisPath))
                {
                    XElement root = XElement.Load(stream);
                    // A root element other than Items is ignored, giving an empty history without
                    // deleting the file.
                    if (root.Name == XName.Get("Items"))
                    {
                        foreach (var element in root.Elements(XName.Get("Item")))
                        {
                            string value = element.Attribute(XName.Get("SearchValue")).Value;
                            // Blank values and repeats are dropped, and reading stops once
                            // MAX_COUNT entries are kept. Example: a file with 30 distinct values
                            // loads only the first 25.
                            if (!string.IsNullOrWhiteSpace(value) && !collection.Contains(value))
                            {
                                if (collection.Count >= MAX_COUNT)
                                {
                                    return;
                                }
                                collection.Add(value);
                            }

                        }
                    }
                }
            }
            catch
            {
                // Any read error, such as unparsable XML or an Item without a SearchValue
                // attribute, leads here. The history file then has its attributes reset to Normal,
                // which clears read-only, and is deleted, so the next start begins with an empty
                // history.
                if (File.Exists(this.saveHisPath))
                {
                    //更改文件属性
                    File.SetAttributes(this.saveHisPath, FileAttributes.Normal);
                    //删除文件
                    File.Delete(this.saveHisPath);
                }

            }
        }

        /// <summary>
        /// 获取单例
        /// </summary>
        public static ParameterViewModel Instance
        {
            get
            {
                // A view model is created here only when none has been constructed yet, and that
                // one has no condition tag.
                if (instance == null)
                {
                    instance = new ParameterViewModel();
                }
                return instance;
            }
        }


        /// <summary>
        /// 获取参数集合
        /// </summary>
        public ParameterSet ParameterSet
        {
            get { return this.parameterSet; }
        }

        /// <summary>
        /// 获取集合视图
        /// </summary>
        public ICollectionView ParameterSetCollection
        {
            get; set;
        }

        /// <summary>
        /// 获取外部使用的实体对象
        /// </summary>
        public ParameterEntity ParameterEntity
        {
            get; private set;
        }

        /// <summary>
        /// 参数查询方法
        /// </summary>
        public bool SearchMethed(string selectTag)
        {
            // Any exception while filtering, selecting or recording history makes this return
            // false. Both commands then log a warning and leave oldSearchValue unchanged.
            try
            {
                // SearchValue has already been pushed into the parameter set by its setter. This
                // adds the tag filter and refreshes, so the view holds the new result.
                this.ParameterSet.DataFilterStr = selectTag;
                this.parameterSet.RefreshView();

                // The selection is chosen after the refresh, so it comes from the newly shown
                // rows.
                this.DoSelectedItem();

                //增加查询历史记录
                AddSearchHistory(this.SearchValue);
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// 更新编辑前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnBeginningEdit(object sender, System.Windows.Controls.DataGridBeginningEditEventArgs e)
        {
            // Relies on the sender being a DataGrid whose current item is a ParameterEntity. When
            // the entity's CheckCondition fails, its message is logged and the edit is cancelled
            // before a cell editor opens.
            object ent = (sender as System.Windows.Controls.DataGrid).CurrentItem;
            string errorInfo = string.Empty;
            if (!(ent as ParameterEntity).CheckCondition(ref errorInfo))
            {
                Log.Warning(errorInfo);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 获取查询命令
        /// </summary>
        public ICommand SearchCommand
        {
            get { return searchCommand; }
            set { searchCommand = value; }
        }

        /// <summary>
        /// 获取清空命令
        /// </summary>
        public ICommand CancleCommand
        {
            get { return cancleCommand; }
            set { cancleCommand = value; }
        }

        public string SearchValue
        {
            get { return searchValue; }
            set
            {
                // Null is ignored, so neither this property nor the parameter set ever holds a
                // null search text.
                if (value == null)
                    return;

                // The text goes into the parameter set together with the field, so the set and
                // this property always hold the same search text.
                this.parameterSet.SearchValue = value;
                searchValue = value;
                OnPropertyChanged("SearchValue");
            }
        }

        /// <summary>
        /// datagrid选择改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public void OnDataGridSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs args)
        {
            // Scrolls the chosen row into view and updates the common toggle for it. With no
            // selection, both steps are skipped.
            if (SelectedItem == null)
            {
                return;
            }
            (sender as System.Windows.Controls.DataGrid).ScrollIntoView(SelectedItem);
            this.UpdateCommon();
        }

        /// <summary>
        /// 增加查询历史
        /// </summary>
        /// <param name="value"></param>
        public void AddSearchHistory(string value)
        {
            // Keeps a most-recent-first list of at most MAX_COUNT entries. Example: with history
            // ["b", "a"], adding "a" gives ["a", "b"]. Adding a new value to a full list of 25
            // inserts it first, then removes the entry now at index 25, the oldest.
            if (string.IsNullOrWhiteSpace(value))
            {
                return;
            }
            ///如果重复则删除原值
            if (this.SearchValueHistoryList.Contains(value))
            {
                this.SearchValueHistoryList.Remove(value);
            }
            ///插入首行
            this.SearchValueHistoryList.Insert(0, value);

            ///如果超过MAX_COUNT则删除最后一条
            if (this.SearchValueHistoryList.Count > MAX_COUNT)
            {
                this.SearchValueHistoryList.RemoveAt(MAX_COUNT);
            }
        }

        /// <summary>
        /// Root "All" entry first, then its children. DiaplayTag and UpdateFilterTags both treat
        /// "every entry selected" as the all-tags case.
        /// </summary>
        public List<TagEntity> Tags { get; private set; }

        public List<TagEntity> FilterAuthList { get; set; }
        /// <summary>
        /// 获取显示的Tag
        /// </summary>
        public string DiaplayTag
        {
            get
            {
                // Joins the localized names of entries whose IsSelected is exactly true, so a
                // partly selected root (null) is not counted. Example: root null, X true, Y false
                // gives "X". All true gives the localized All text, and none selected gives null.
                string rlt = null;
                int curParamCount = 0;
                foreach (var item in this.Tags)
                {
                    if (item.IsSelected == true)
                    {
                        curParamCount++;
                        rlt = rlt == null ? item.Value : rlt + ";" + item.Value;
                    }
                }
                if (curParamCount == this.Tags.Count)
                {
                    return ResourceService.GetString("NcTune.Parameter.All");
                }
                return rlt;
            }

        }

        //选中的tag，带查询模式的转义
        public string SelectTag
        {
            get
            {
                return this.selectTag;
            }
            set
            {
                // Work is skipped only when both the tag text and the filter-modify flag already
                // match. A change to either copies IsFilterModify into the parameter set and
                // refreshes the displayed tags.
                if (this.selectTag == value && this.IsFilterModify == this.parameterSet.IsFilterModify)
                {
                    return;
                }
                this.parameterSet.IsFilterModify = this.IsFilterModify;
                this.selectTag = value;
                OnPropertyChanged("DiaplayTag");
            }
        }

        /// <summary>
        /// Read by the SelectTag setter, which copies it into the parameter set. Changing this
        /// alone does not reach the set.
        /// </summary>
        public bool IsFilterModify { get; set; }

        //是否最初始的选中包括搜索的tag
        string selectTag = "Manufacturer;Operator;All";
        /// <summary>
        /// Tag string of the last successful search or clear, compared with SelectTag by
        /// SearchCommand.
        /// </summary>
        public string oldSelectedTag = string.Empty;

        public ParameterEntity SelectedItem
        {
            get
            {
                return selectedItem;
            }
            set
            {
                // Notifies even when the same item is assigned again.
                this.selectedItem = value;
                OnPropertyChanged("SelectedItem");
            }
        }

        /// <summary>
        /// 更新权限信息过滤条件组合
        /// </summary>
        /// <param name="isSearch">获取查询API定义的信息</param>
        /// <returns></returns>
        public string UpdateFilterTags(bool isSearch)
        {
            // Builds a ';'-joined filter string: selected authority filters first, then selected
            // tags. With isSearch, the raw SearchValue names and the literal "All" are used;
            // otherwise the localized Value names and the localized All text.
            string rlt = null;
            int curParamCount = 0;

            ///查询配置Tag的数量
            foreach (var item in this.Tags)
            {
                if (item.IsSelected == true)
                {
                    curParamCount++;
                    if (isSearch)
                        rlt = rlt == null ? item.SearchValue : rlt + ";" + item.SearchValue;
                    else
                        rlt = rlt == null ? item.Value : rlt + ";" + item.Value;
                }
            }
            string filterAuth = null;
            foreach (var item in FilterAuthList)
            {
                if (item.IsSelected == true)
                {
                    if (isSearch)
                        filterAuth = filterAuth == null ? item.SearchValue : filterAuth + ";" + item.SearchValue;
                    else
                        filterAuth = filterAuth == null ? item.Value : filterAuth + ";" + item.Value;
                }
            }
            // With no authority filter selected, the result is All when every tag entry is
            // selected, otherwise the joined tags, or null when none are selected.
            if (filterAuth == null)
            {
                if (isSearch)
                    rlt = curParamCount == this.Tags.Count ? "All" : rlt;
                else
                    rlt = curParamCount == this.Tags.Count ? ResourceService.GetString("NcTune.Parameter.All") : rlt;

                return rlt;
            }
            // With authorities selected but no tags, only the authorities are returned.
            if (rlt == null)
            {
                rlt = filterAuth;
                return rlt;
            }
            // Example with isSearch: both authorities and every tag selected gives
            // "Manufacturer;Operator;All", the same as the initial selectTag. With only tag X also
            // selected, it gives "Manufacturer;Operator;X".
            if (isSearch)
                rlt = curParamCount == this.Tags.Count ? filterAuth + ";All" : filterAuth + ";" + rlt;
            else
                rlt = curParamCount == this.Tags.Count ? filterAuth + ";" + ResourceService.GetString("NcTune.Parameter.All") : filterAuth + ";" + rlt;

            return rlt;
        }


        /// <summary>
        /// 选择后显示
        /// </summary>
        public void DoSelectedItem()
        {
            // 重设选中, 原理:
            // 1. selectedItem 为空, 则赋为第一个值
            // 2. selectedItem 有值且在列表中, 则赋为它的下一个值, 如果没有下个值则赋为第一个值
            // 3. selectedItem 有值但不在列表中, 则无操作

            bool isFinded = false;
            // Walks the parameter set's current rows; an empty view leaves the selection as it
            // was. Example: view [A, B, C] with B selected picks C. With C selected, the loop ends
            // after finding it, and the second loop wraps to A.
            foreach (ParameterEntity item in this.ParameterSet.collectionView)
            {
                if (this.SelectedItem == null)
                {
                    this.SelectedItem = item;
                    return;
                }
                if (isFinded == true)
                {
                    this.SelectedItem = item;
                    return;
                }
                if (item == this.SelectedItem)
                {
                    isFinded = true;
                }
            }

            if (isFinded == true)
            {
                ///循环至第一个值
                foreach (ParameterEntity item in this.ParameterSet.collectionView)
                {
                    this.SelectedItem = item;
                    break;
                }
            }
        }



        #region 属性通知

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {

            // The event is raised only when a handler is attached, and the property name tells WPF
            // which binding to refresh.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

        }

        #endregion


    }
}
