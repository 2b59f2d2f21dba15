/*
 * Backs a WPF parameter grid by wrapping a GroupParameterSet in its default collection view,
 * holding the selected entity and driving search through tag and authority-level filters. A search
 * writes a filter string into the set, refreshes its view, moves the selection to the next visible
 * row and records the search text in a most-recent-first history. That history is read from an XML
 * file at construction and written back when the tuning window closes. A separate list of common
 * parameter paths is read lazily from a config file and toggled for the selected row. The file
 * also holds a validation rule for the selected row, the tag item type, a classification tree node
 * and a backup menu command.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.NcAdapter;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Framework;
using System.Windows.Data;
using System.Windows.Controls;
using Bravevia.Phoenix.MotionControl.Channel;

namespace NcTune
{
    /// <summary>
    /// Each constructor call overwrites the static instance, so Instance and
    /// GroupParameterValidationRule read the most recently built view model.
    /// </summary>
    public class GroupParameterViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Upper bound on the search history length, applied both when loading the file and when
        /// adding entries.
        /// </summary>
        private const int MAX_COUNT = 25;
        /// <summary>
        /// The current-channel handler calls this delegate directly, so it is how the view is told
        /// to end an edit in progress.
        /// </summary>
        public Action CancelEditAction;
        public GroupParameterViewModel(string conditionTag = null)
        {
            instance = this;

            parameterSet = new GroupParameterSet(conditionTag);
            // The grid binds to the default view of the set rather than to the set itself.
            ParameterSetCollection = CollectionViewSource.GetDefaultView(parameterSet);


            GroupParameterEntity = GroupParameterEntity.Create("");

            searchCommand = new GroupSearchCommand(this);
            cancleCommand = new GroupCancleCommand(this);

            Tags = new List<GroupTagEntity>();
            // The All entry comes first and starts selected, and every other tag gets it as its
            // parent.
            GroupTagEntity all_tag = new GroupTagEntity("All"); 
            all_tag.IsSelected = true;
            Tags.Add(all_tag);

            foreach (var t in parameterSet.Tags)
            {
                GroupTagEntity gte = new GroupTagEntity(t, all_tag);
                Tags.Add(gte);
            }

            FilterAuthList = new List<GroupTagEntity>();
            // Both authority levels start selected, so the first UpdateFilterTags call includes
            // them both.
            foreach (var t in filterAuthList)
            {
                GroupTagEntity gte = new GroupTagEntity(t);
                gte.IsSelected = true;
                FilterAuthList.Add(gte);
            }
            // With more than one channel, the set is narrowed to the current channel's index and
            // the view is refreshed at once.
            if (ChannelManager.Channels.Count > 1)
            {
                ParameterSet.ChFilter = ChannelManager.CurrentChannel.Index;
                ParameterSet.RefreshView();
            }

            // History lives in Parameter\SearchHistory.xml under the config directory, and
            // ReadSearchHistory needs this path to be set first.
            saveHisPath = Path.Combine(searchHisPath, "Parameter\\SearchHistory.xml");
            SearchValueHistoryList = new ObservableCollection<string>();
            ReadSearchHistory(SearchValueHistoryList);


            // to save history
            NcAdapter.NcTunesWindow.Closed -= NcTunesWindow_Closed;
            // History is persisted only when the tuning window closes, through
            // NcTunesWindow_Closed.
            NcAdapter.NcTunesWindow.Closed += NcTunesWindow_Closed;

            // to refresh when change language
            SD.ResourceService.LanguageChanged -= ResourceService_LanguageChanged;
            // A language change re-raises DiaplayTag, so the joined tag text and the localized All
            // word are fetched again.
            SD.ResourceService.LanguageChanged += ResourceService_LanguageChanged;

            //监听通道改变事件
            ChannelManager.CurrentChannelChanged += ChannelManager_ChannelChangedEventHandler;
        }

        private void ChannelManager_ChannelChangedEventHandler(object o,ChannelChangedEventArgs e)
        {
            // Any change of the current channel ends editing through the delegate supplied by the
            // view.
            CancelEditAction.Invoke();
        }

        private void ResourceService_LanguageChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("DiaplayTag");
        }

        /// <summary>
        /// Writes the history as an Items root with one Item element per entry, in list order
        /// (newest first), and creates the Parameter folder if it is missing. An empty list leaves
        /// any existing file untouched. The XML is built in memory and handed to AtomicWriteEx as a
        /// stream, and any failure is only logged as a warning.
        /// </summary>
        private void NcTunesWindow_Closed(object sender, EventArgs e)
        {
            try
            {
                if (SearchValueHistoryList.Count == 0)
                    return;
                if (!Directory.Exists(Path.Combine(searchHisPath, "Parameter")))
                    Directory.CreateDirectory(Path.Combine(searchHisPath, "Parameter"));
                XElement xml = new XElement("Items");
                foreach (string searchValue in SearchValueHistoryList)
                {
                    var product = new XElement("Item",
                        new XAttribute("SearchValue", searchValue));
                    xml.Add(product);
                }
                using (MemoryStream ms = new MemoryStream())
                {
                    xml.Save(ms);
                    AtomicFileService.AtomicWriteEx(saveHisPath, ms);
                }
            }
            catch (Exception ex)
            {
                Log.Warning(string.Format(ResourceService.GetString("NcTune.Parameter.xxExceptionMessage"), "ParameterView", ex.Message));
            }
        }

        #region 设置常用
        /// <summary>
        /// True when the selected row's path is in the common list; it is set only by UpdateCommon.
        /// </summary>
        bool isCommon;
        public bool IsCommon
        {
            get { return isCommon; }
            private set
            {
                if (value == isCommon) return;
                isCommon = value;
                OnPropertyChanged("IsCommon");
            }
        }


        /// <summary>
        /// Button caption that starts as the set-common text and switches to the unset text for
        /// rows already marked common.
        /// </summary>
        string setCommon = ResourceService.GetString("NcTune.Parameter.SetCommon");
        public string SetCommon
        {

            get { return setCommon; }
            private set
            {
                if (value == setCommon) return;
                setCommon = value;
                OnPropertyChanged("SetCommon");
            }
        }

        List<string> _commonParamPathList;
        /// <summary>
        /// Loaded once, on first use, from CommonPara.cfg next to the data directory; each Item
        /// child with a non-empty Path attribute adds one path. Any read or parse error leaves the
        /// list empty rather than partly filled, and the cached list is not reloaded afterwards.
        /// </summary>
        List<string> commonParamPathList
        {
            get
            {

                if (_commonParamPathList == null)
                {
                    _commonParamPathList = new List<string>();
                    try
                    {
                        string path = Path.Combine(SD.PropertyService.DataDirectory, @"..\UI\Pages\CommonPara.cfg");
                        XmlDocument doc = new XmlDocument();
                        doc.Load(path);
                        XmlNode root = doc["Items"];
                        for (int i = 0; i < root.ChildNodes.Count; i++)
                        {
                            XmlNode node = root.ChildNodes[i];
                            if (node.Name != "Item") continue;
                            string commonParamPath = node.Attributes["Path"]?.Value;
                            
                            if (!string.IsNullOrEmpty(commonParamPath))
                            {
                                _commonParamPathList.Add(commonParamPath);
                            }
                        }
                    }
                    catch
                    {
                        _commonParamPathList.Clear();
                    }
                }

                return _commonParamPathList;
            }
        }

        /// <summary>
        /// Toggles the selected row by removing its path if it is common and adding it otherwise,
        /// after which UpdateCommon flips IsCommon to the new state. The file edit that follows
        /// keys off that new state, so this order matters. The config file is changed only if it
        /// exists, and a removal deletes just the last Item whose Path matches, because the scan
        /// runs from the end.
        /// </summary>
        internal void OnSetCommon()
        {
            if (SelectedItem == null || SelectedItem.Path == null)
            {
                return;
            }
            if (IsCommon)
            {
                commonParamPathList.Remove(SelectedItem.Path);
            }
            else
            {
                commonParamPathList.Add(SelectedItem.Path);
            }
            UpdateCommon();
            string path = Path.Combine(SD.PropertyService.DataDirectory, @"..\UI\Pages\CommonPara.cfg");
            if (File.Exists(path))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                XmlElement root = doc["Items"];
                if (IsCommon)
                {
                    XmlElement commonXML = doc.CreateElement("Item");
                    commonXML.SetAttribute("Path", SelectedItem.Path);
                    root.AppendChild(commonXML);
                }
                else
                {
                        for (int i = root.ChildNodes.Count-1; i >=0 ; i--)
                        {
                            XmlNode node = root.ChildNodes[i];
                            if (node.Name != "Item") continue;
                            if (node.Attributes["Path"]?.Value == SelectedItem.Path)
                            {
                                root.RemoveChild(node);
                                break;
                            }
                        }

                }
                doc.Save(path);
            }
        }

        /// <summary>
        /// Expects SelectedItem to be non-null, which both callers check first; it sets IsCommon
        /// and the caption from the cached list.
        /// </summary>
        void UpdateCommon()
        {
            if (commonParamPathList.Contains(SelectedItem.Path))
            {
                IsCommon = true;
                SetCommon = ResourceService.GetString("NcTune.Parameter.DesetCommon");
            }
            else
            {
                IsCommon = false;
                SetCommon = ResourceService.GetString("NcTune.Parameter.SetCommon");
            }
        
        }
        #endregion

        /// <summary>
        /// Config directory that holds the Parameter history folder.
        /// </summary>
        private string searchHisPath = SD.PropertyService.ConfigDirectory;
        private string saveHisPath = string.Empty;
        public ObservableCollection<string> SearchValueHistoryList { get; set; }
        /// <summary>
        /// 读取搜索框历史记录
        /// </summary>
        /// <param name="collection"></param>
        private void ReadSearchHistory(ObservableCollection<string> collection)
        {
            try
            {
                if (!Directory.Exists(Path.Combine(searchHisPath, "Parameter")))
                    return;
                if (!File.Exists(saveHisPath))
                    return;
                using (Stream reader = AtomicFileService.AtomicReadEx(saveHisPath, false))
                {
                    XElement xml = XElement.Load(reader);
                    if (xml.Name == "Items")
                    {
                        foreach (XElement element in xml.Elements("Item"))
                        {
                            string searchValue = element.Attribute("SearchValue").Value;
                            if (!string.IsNullOrWhiteSpace(searchValue) && !collection.Contains(searchValue))
                            {
                                // Loading stops once MAX_COUNT entries are held, so later entries
                                // in the file are dropped.
                                if (collection.Count >=MAX_COUNT)
                                    return;
                                collection.Add(searchValue);
                            }
                        }
                    }
                }
            }
            catch
            {
                if (File.Exists(saveHisPath))
                {
                    File.SetAttributes(saveHisPath, FileAttributes.Normal);
                    File.Delete(saveHisPath);
                }
            }
        }

        /// <summary>
        /// Last text applied to the set; null assignments to SearchValue are ignored.
        /// </summary>
        string searchValue = string.Empty;
        public string oldSearchValue = string.Empty;

        private static GroupParameterViewModel instance;
        /// <summary>
        /// Returns the last constructed view model, creating one with no condition tag if none
        /// exists yet.
        /// </summary>
        public static GroupParameterViewModel Instance
        {
            get
            {
                if(instance == null)
                {
                    instance = new GroupParameterViewModel();
                }
                return instance;
            }
        }
        private GroupParameterSet parameterSet;
        public GroupParameterSet ParameterSet
        {
            get { return parameterSet; }
        }
        public ICollectionView ParameterSetCollection { get; set; }
        public List<ParmClassificationNode> ParmClassificationNodes { get; set; }
        public GroupParameterEntity GroupParameterEntity { get; private set; }

        /// <summary>
        /// Applies selectTag as the set's filter string, refreshes the view, advances the selection
        /// and records the current SearchValue in history, returning true on success. On an
        /// exception it returns true only when the set has no view, after logging a not-found
        /// warning, and returns false otherwise.
        /// </summary>
        public bool SearchMethed(string selectTag)
        {
            try
            {
                ParameterSet.DataFilterStr = selectTag;
                parameterSet.RefreshView();
                DoSelectedItem();
               
                AddSearchHistory(SearchValue);
                return true;
            }
            catch (Exception)
            {
               
                if (parameterSet.collectionView == null)
                {
                    Log.Warning(ResourceService.GetString("NcTune.Parameter.QueryNotFound"));
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Cancels a grid edit when the current row's condition check fails, and logs the message
        /// that the check fills in.
        /// </summary>
        public void OnBeginningEdit(object sender, System.Windows.Controls.DataGridBeginningEditEventArgs e)
        {
            object currentItem = (sender as DataGrid).CurrentItem;
            string message = string.Empty;

            if (!(currentItem as GroupParameterEntity).CheckCondition(ref message))
            {
                Log.Warning(message);
                e.Cancel = true;
            }
        }

        #region Command
        private ICommand searchCommand;
        private ICommand cancleCommand;
        public ICommand SearchCommand
        {
            get { return this.searchCommand; }
            set { this.searchCommand = value; }
        }
        public ICommand CancleCommand
        {
            get { return this.cancleCommand; }
            set { this.cancleCommand = value; }
        }
        #endregion

        /// <summary>
        /// Every non-null value is also pushed to the set's SearchValue before being stored here.
        /// </summary>
        public string SearchValue
        {
            get { return searchValue; }
            set
            {
                if (value == null)
                {
                    return;
                }
                parameterSet.SearchValue = value;
                searchValue = value;
                OnPropertyChanged("SearchValue");
            }
        }

        /// <summary>
        /// Keeps the chosen row visible and refreshes the common flag for it; a null selection does
        /// nothing.
        /// </summary>
        public void OnDataGridSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs args)
        {


            if (this.SelectedItem == null)
                return;
            (sender as DataGrid).ScrollIntoView(SelectedItem);

            UpdateCommon();

        }

        #region 搜索历史记录

        /// <summary>
        /// Moves the value to the front, removing an older copy first, then trims the list to
        /// MAX_COUNT. For example, with 25 entries a new value makes 26, and index 25, the oldest,
        /// is removed; searching an existing term again only reorders the list.
        /// </summary>
        public void AddSearchHistory(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return;
            if (SearchValueHistoryList.Contains(value))
                SearchValueHistoryList.Remove(value);
            SearchValueHistoryList.Insert(0, value);
            if (SearchValueHistoryList.Count > MAX_COUNT)
                SearchValueHistoryList.RemoveAt(MAX_COUNT);
        }
        #endregion
        public List<GroupTagEntity> Tags { private set; get; }
        public List<GroupTagEntity> FilterAuthList { set; get; }

        /// <summary>
        /// Joins the Value of each selected tag with ';'. When every tag, including All, is
        /// selected it returns the localized All word, and with none selected it returns null.
        /// </summary>
        public string DiaplayTag
        {
            get
            {
                String tagText = null;
                int count = 0;
                foreach (GroupTagEntity tag in Tags)
                {
                    if (tag.IsSelected)
                    {
                        count++;
                        tagText = tagText == null ? tag.Value : tagText + ";" + tag.Value;
                    }
                }
                if (count != Tags.Count)
                   return tagText;
                return ResourceService.GetString("NcTune.Parameter.All");
            }
        }
        /// <summary>
        /// The default matches what UpdateFilterTags(true) builds when both authority levels and
        /// every tag are selected.
        /// </summary>
        private string selectTag = "Manufacturer;Operator;All";
        public string SelectTag
        {
            get { return selectTag; }
            set
            {
                // Skips only when both the tag text and the filter-modify flag are unchanged;
                // otherwise the flag is copied to the set and DiaplayTag is re-raised.
                if (selectTag == value && IsFilterModify == parameterSet.IsFilterModify)
                    return;

                ParameterSet.IsFilterModify = IsFilterModify;
                selectTag = value;
                OnPropertyChanged("DiaplayTag");
            }
        }
        public bool IsFilterModify { set; get; }

        public string oldSelectedTag = string.Empty;

        private List<string> filterAuthList = new List<string> { "Manufacturer", "Operator" };

        private GroupParameterEntity selectedItem;
        public GroupParameterEntity SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                OnPropertyChanged("SelectedItem");
            }
        }

        /// <summary>
        /// Builds the filter text with the authority levels first and then the tags, each part
        /// joined with ';'. isSearch picks SearchValue over the localized Value, and the literal
        /// All over the localized word. For example, with isSearch true: Manufacturer and Operator
        /// plus every tag gives 'Manufacturer;Operator;All'; only Operator and one tag X gives
        /// 'Operator;X'; no level and every tag gives 'All'.
        /// </summary>
        public string UpdateFilterTags(bool isSearch)
        {
            String tagText = null;
            String filter = string.Empty;
            int count = 0;
            foreach (GroupTagEntity tag in Tags)
            {
                if (tag.IsSelected)
                {
                    count++;
                    if(isSearch)
                        tagText = tagText == null ? tag.SearchValue : tagText + ";" + tag.SearchValue;
                    else
                        tagText = tagText == null ? tag.Value : tagText + ";" + tag.Value;
                }
            }
            String levelText = null;
            foreach (GroupTagEntity tag in FilterAuthList)
            {
                if (tag.IsSelected)
                {
                    if (isSearch)
                        levelText = levelText == null ? tag.SearchValue : levelText + ";" + tag.SearchValue;
                    else
                        levelText = levelText == null ? tag.Value : levelText + ";" + tag.Value;
                }
            }

            // With no authority level selected, the result is the tag part alone, or null if no
            // tag is selected either.
            if (levelText == null)
            {
                if (isSearch)
                    filter = count == Tags.Count ? "All" : tagText;
                else
                    filter = count == Tags.Count ? ResourceService.GetString("NcTune.Parameter.All") : tagText;
                return filter;
            }
                
            // With levels selected but no tag, the result is the level part alone.
            if (tagText == null)
            {
                filter = levelText;
                return filter;
            }
                
            if (isSearch)
                filter = count == Tags.Count ? levelText + ";All" : levelText + ";" + tagText;
            else
                filter = count == Tags.Count ? levelText + ";" + ResourceService.GetString("NcTune.Parameter.All") : levelText + ";" + tagText;

            return filter;
        }

        /// <summary>
        /// Moves the selection one row forward in the view. A null selection takes the first row,
        /// the last row wraps to the first, and a selection not found in the view stays as it is.
        /// An empty view changes nothing.
        /// </summary>
        public void DoSelectedItem()
        {
            bool isFind = false;
            foreach (var item in ParameterSet.collectionView)
            {
                if (SelectedItem == null)
                {
                    SelectedItem = item as GroupParameterEntity;
                    return;
                }
                if (isFind)
                {
                    SelectedItem = item as GroupParameterEntity;
                    return;
                }
                if(item== SelectedItem)
                    isFind = true;
            }
            if (isFind)
            {
                foreach (var item in ParameterSet.collectionView)
                {
                    SelectedItem = item as GroupParameterEntity;
                    return;
                }
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    /// <summary>
    /// Checks the edited value against the row held by Instance.SelectedItem, and returns the
    /// message ApplyCheck fills in when it rejects the value.
    /// </summary>
    public class GroupParameterValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            var parameter = GroupParameterViewModel.Instance.SelectedItem;
            string s = null;
            if (!parameter.ApplyCheck(value, ref s))
                return new ValidationResult(false, s);
            return ValidationResult.ValidResult;
        }
    }
   

    /// <summary>
    /// A selectable tag for the filter lists: Value is shown localized, while GroupValue and
    /// SearchValue keep the raw text.
    /// </summary>
    public class GroupTagEntity : INotifyPropertyChanged
    {
        /// <summary>
        /// Set only by the two-argument constructor; the view model passes its All tag here.
        /// </summary>
        private GroupTagEntity Parent { get; set; }
        public GroupTagEntity(string t)
        {
            this.Value = t;
            this.SearchValue = t;
            SD.ResourceService.LanguageChanged -= ResourceService_LanguageChanged;
            SD.ResourceService.LanguageChanged += ResourceService_LanguageChanged;
        }

        private void ResourceService_LanguageChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("Value");
        }

        public GroupTagEntity(string t, GroupTagEntity p)
            : this(t)
        {
            this.Parent = p;
        }

        private bool isSelected;
        public bool IsSelected { get; set; }
        
        string value;
        public string Value
        {
            // Looks up the resource key NcTune.Parameter.<raw value> and falls back to the raw
            // text if the lookup throws. Because the lookup runs on every read, raising Value on a
            // language change is enough to re-localize it.
            get
            {
                try
                {
                    return ResourceService.GetString(string.Format("NcTune.Parameter.{0}", this.value));
                }
                catch
                {
                    return this.value;
                }
            }
            set
            {
                this.value = value;
                // GroupValue mirrors the raw text, not the localized one.
                this.GroupValue = value;
                OnPropertyChanged("Value");
            }
        }

        public string GroupValue { get; set; }
        public string SearchValue { get; set; }

        #region Property
       

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }

    /// <summary>
    /// Tree node for a parameter classification; a new node has ParentID -1 and an empty child
    /// list.
    /// </summary>
    public class ParmClassificationNode
    {
        public ParmClassificationNode()
        {
            this.ParmClassificationNodes = new List<ParmClassificationNode>();
            this.ParentID = -1;
        }
        public int ID { get; set; }
        public string Name { get; set; }
        public string ParmID { get; set; }
        public int ParentID { get; set; }
        public List<ParmClassificationNode> ParmClassificationNodes { get; set; }
        
    }

    /// <summary>
    /// Menu command that backs up user data to a file the user picks, and is enabled only while
    /// every channel is idle.
    /// </summary>
    internal class DataBackupMenuItem : ICSharpCode.Core.AbstractCheckableMenuCommand
    {
        private string backupPath = "";

        private Bravevia.Phoenix.MotionControl.Channel.Channels channels = ChannelManager.Channels;

        public override bool IsChecked
        {
            get { return false; }
        }

        public override bool IsEnabled
        {
            get 
            {
                // Without a channel list the command stays disabled.
                if (channels == null)
                {
                    return false;
                }
                for (int i = 0; i < channels.Count; i++)
                {
                    if(channels[i].State != Bravevia.Phoenix.MotionControl.Channel.ChannelState.Idle)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// The backup runs only when the save dialog returns OK, and it uses the path the dialog
        /// stored.
        /// </summary>
        public override void Run()
        {
            if(this.SelectPath())
            {
                Bravevia.Phoenix.Framework.DataManager.Backup(backupPath);
            }
        }

        private bool SelectPath()
        {
            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            // The default name carries the current local time down to the second, with the
            // .userpkg extension that the filter expects.
            saveFileDialog.FileName = string.Format("MelroRix-{0}.userpkg", DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss"));
            saveFileDialog.Filter = "用户文件(.userpkg)|*.userpkg";
            saveFileDialog.RestoreDirectory = true;

            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                backupPath = saveFileDialog.FileName;

                return true;
            }

            return false;
            
        }

    }
}
