/*
 * Backs the main localization grid. At startup a background worker loads the local corpus through
 * LocalizerManager. Its completion handler then builds the resource rows, the language check list
 * and the grid columns from that corpus, in that order. Each grid column binds to a position in a
 * row's ResourceStrings, and that position comes from the order of the corpus's
 * ResourceCollections keys, so rows, language list and columns must all be rebuilt from the same
 * corpus. When the corpus is replaced or written back, LocalCorpusChanged brings all three back in
 * step, and CanEdit decides whether cell edits reported by ResourceItem set the dirty flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Localizer.Model;
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.Text.RegularExpressions;
using ICSharpCode.Core;

namespace Localizer.ViewModel
{
    /// <summary>
    /// 多语言资源文件类
    /// </summary>
    public class LocalizerViewModel : ObservableObject
    {
        /// <summary>
        /// 单例类
        /// </summary>
        private static LocalizerViewModel instance;

        #region 控件属性

        /// <summary>
        /// Backing field for IsDirty; ResourceItem sets it to true on changes, and it is reset to
        /// false only at the end of a successful initial load.
        /// </summary>
        private bool isDirty;

        #region 是否可编辑

        /// <summary>
        /// 是否可编辑
        /// </summary>
        private bool canEdit;

        #endregion

        /// <summary>
        /// Backing field for ToolBarEnabled; false while the initial load runs and true only after
        /// it completes without error.
        /// </summary>
        private bool toolBarEnabled;

        #region 重建列命令

        /// <summary>
        /// 重建列命令
        /// </summary>
        private ICommand rebuildDataGridColumnsCommand;

        #endregion

        #region 进度条显示

        /// <summary>
        /// 进度条显示
        /// </summary>
        private Visibility progressBarVisibility;

        #endregion

        #region 进度条数值

        /// <summary>
        /// 进度条数值
        /// </summary>
        private double progressValue;

        #endregion

        #region 查找资源属性

        /// <summary>
        /// 查找资源
        /// </summary>
        private string searchPattern;
        /// <summary>
        /// 查找资源命令
        /// </summary>
        private ICommand searchCommand;

        #endregion

        #region 全选按钮

        /// <summary>
        /// 全选按钮状态
        /// </summary>
        private bool? isCheckAll = true;

        #endregion

        #endregion

        #region 显示资源属性

        /// <summary>
        /// 资源栏
        /// </summary>
        private ObservableCollection<DataGridColumn> dataGridColumns;

        /// <summary>
        /// 语言项集
        /// </summary>
        private ObservableCollection<LanguageItem> languageItems = new ObservableCollection<LanguageItem>();

        /// <summary>
        /// 资源项集
        /// </summary>
        public ObservableCollection<ResourceItem> resourceItems;

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        LocalizerViewModel()
        {
            // Both collections exist before the load starts, so the completion handler and
            // OnLocalCorpusChanged always have instances to clear and fill.
            LanguageItems = new ObservableCollection<LanguageItem>();
            ResourceItems = new ObservableCollection<ResourceItem>();
            // Starts the asynchronous load; the constructor returns before the data is ready, so
            // the grid stays empty and disabled until the worker completes.
            Initialize();
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~LocalizerViewModel()
        { 
            // Drops the handler that Instance attached to the static corpus-changed notification.
            LocalizerManager.LocalCorpusChanged -= OnLocalCorpusChanged;
        }

        #region 初始化加载

        /// <summary>
        /// 初始化
        /// </summary>
        internal void Initialize()
        {
            // WorkerReportsProgress lets the worker handed to LoadLocalCorpus report progress,
            // which ProgressChanged turns into the bar value.
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.DoWork += (sender, e) =>
            {
                // Toolbar and editing are switched off before loading, so rows built from the
                // loaded data cannot mark the document dirty.
                ToolBarEnabled = false;
                CanEdit = false;
                ProgressBarVisibility = Visibility.Visible;
                // Runs on a thread-pool thread; an exception here does not escape but arrives as
                // e.Error in RunWorkerCompleted.
                LocalizerManager.Instance.LoadLocalCorpus(worker);
            };
            worker.ProgressChanged += (sender, e) =>
            {
                // ProgressChanged and RunWorkerCompleted run through the synchronization context
                // captured by RunWorkerAsync; the percentage is assigned as an absolute value, not
                // added.
                ProgressValue = e.ProgressPercentage;
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                // A failed load leaves the grid unbuilt and editing off.
                if (e.Error != null)
                {
                    ProgressBarVisibility = Visibility.Collapsed;
                    MessageBox.Show(e.Error.Message);
                    return;
                }
                // Rows come first, then languages, then columns, because RebuildDataGridColumns
                // reads the IsChecked flags of LanguageItems to decide which columns to create.
                InitializeResourceItems();
                InitializeLanguageItems();
                InitializeDataGridColumns();
                ProgressBarVisibility = Visibility.Collapsed;
                ToolBarEnabled = true;
                CanEdit = true;
                // Reset after CanEdit is back on, so the newly loaded data starts out as
                // unmodified.
                IsDirty = false;
            };
            worker.RunWorkerAsync();
        }

        #endregion

        /// <summary>
        /// 获取实例
        /// </summary>
        public static LocalizerViewModel Instance
        {
            get
            {
                // Created on first access; that access also starts the background load through the
                // constructor.
                if (instance == null)
                {
                    instance = new LocalizerViewModel();
                    // Subscribed after construction completes, so the handler belongs to the
                    // instance that is stored and returned.
                    LocalizerManager.LocalCorpusChanged += instance.OnLocalCorpusChanged;
                }
                return instance;
            }
        }

        #region 是否修改属性

        /// <summary>
        /// 是否修改
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return isDirty;
            }
            set
            {
                // Equal values return early, so IsDirtyChanged and PropertyChanged fire only on a
                // real transition; for example, the first edit after a load raises them once and
                // later edits raise nothing.
                if (isDirty == value)
                {
                    return;
                }
                isDirty = value;
                // IsDirtyChanged receives the new value and is raised before the bound property
                // notification.
                RaiseIsDirtyChanged(isDirty);
                RaisePropertyChanged("IsDirty");
            }
        }

        #endregion

        #region 是否可编辑

        /// <summary>
        /// 是否可编辑
        /// </summary>
        public bool CanEdit
        {
            get
            {
                return canEdit;
            }
            set
            {
                // No equality check: every set raises PropertyChanged, even when the value is
                // unchanged.
                canEdit = value;
                RaisePropertyChanged(() => CanEdit);
            }
        }

        #endregion

        /// <summary>
        /// 本地资源变化事件
        /// </summary>
        /// <param name="newCorpus"></param>
        public void OnLocalCorpusChanged(Corpus newCorpus)
        {
            // Invoke blocks the caller until the rebuild finishes on the UI dispatcher, so the
            // bound collections change on the UI thread and the rebuild is complete when the
            // raiser continues.
            Application.Current.Dispatcher.Invoke(() =>
            {
                // Editing is off during the rebuild, so the strings added to new rows do not set
                // IsDirty through ResourceItem.OnItemChanged.
                CanEdit = false;
                LocalizerManager.Instance.LocalCorpus.UpdataAllDataStruct();
                // LanguageItems is emptied before RebuildLanguageItems reads it, so no earlier
                // check states are found and every language tag comes back checked.
                LanguageItems.Clear();
                DataGridColumns.Clear();
                ResourceItems.Clear();
                // Languages are rebuilt before columns because the columns follow their IsChecked
                // flags and the corpus key order.
                RebuildLanguageItems();
                RebuildDataGridColumns();
                // Rebuilds the full row list from the corpus, so any current search filter is
                // dropped.
                RebuildResourceItems(LocalizerManager.Instance.LocalCorpus.ResourceItems);
                CanEdit = true;
            });
        }

        #region 控件属性

        public bool ToolBarEnabled
        {
            get { return toolBarEnabled; }
            set
            {
                toolBarEnabled = value;
                RaisePropertyChanged(() => ToolBarEnabled);
            }
        }

        #region 重建列命令

        /// <summary>
        /// 重建列命令
        /// </summary>
        public ICommand RebuildDataGridColumnsCommand
        {
            get
            {
                // Created once and cached; running it regenerates the columns from the current
                // IsChecked flags of LanguageItems.
                return rebuildDataGridColumnsCommand ?? (rebuildDataGridColumnsCommand = new RelayCommand(RebuildDataGridColumns, false));
            }
        }

        #endregion

        #region 进度条显示

        /// <summary>
        /// 进度条显示
        /// </summary>
        public Visibility ProgressBarVisibility
        {
            get
            {
                return progressBarVisibility;
            }
            set
            {
                progressBarVisibility = value;
                RaisePropertyChanged(() => ProgressBarVisibility);
            }
        }

        #endregion

        #region 进度条数值

        /// <summary>
        /// 进度条数值
        /// </summary>
        public double ProgressValue
        {
            get
            {
                return progressValue;
            }
            set
            {
                progressValue = value;
                RaisePropertyChanged(() => ProgressValue);
            }
        }

        #endregion

        #region 查找资源属性

        /// <summary>
        /// 查找资源
        /// </summary>
        public string SearchPattern
        {
            get
            {
                return searchPattern;
            }
            set
            {
                searchPattern = value;
                RaisePropertyChanged(() => SearchCommand);
            }
        }

        /// <summary>
        /// 查找资源命令
        /// </summary>
        public ICommand SearchCommand
        {
            get
            {
                // Cached like the other commands; it runs SearchResource with the current
                // SearchPattern.
                return searchCommand ?? (searchCommand = new RelayCommand(SearchResource, false));
            }
        }

        /// <summary>
        /// 搜索资源
        /// </summary>
        public void SearchResource()
        {
            // Searches the corpus data rather than the rows currently shown, so each search starts
            // from the full set.
            Dictionary<string, Dictionary<string, string>> localItems = LocalizerManager.Instance.LocalCorpus.ResourceItems;
            // An empty or null pattern restores every row.
            if (string.IsNullOrEmpty(SearchPattern))
            {
                RebuildResourceItems(localItems);
                return;
            }

            try
            {
                // Cleared before matching: if the pattern is not a valid regular expression, the
                // first IsMatch throws and the grid is left empty with the message shown; with an
                // empty corpus no match runs and no message appears.
                ResourceItems.Clear();
                foreach (KeyValuePair<string, Dictionary<string, string>> pair in localItems)
                {
                    // A row is included when its key matches; for example, the pattern ^Save keeps
                    // a row keyed SaveButton.
                    if (Regex.IsMatch(pair.Key, SearchPattern))
                    {
                        ResourceItems.Add(NewResourceItem(pair));
                    }
                    else
                    {
                        // Otherwise the row's language strings are tested, skipping empty ones,
                        // and the first hit adds the row once and stops this loop; a row whose
                        // text is "Save file" also matches ^Save.
                        foreach (string str in pair.Value.Values)
                        {
                            if (!string.IsNullOrEmpty(str) && Regex.IsMatch(str, SearchPattern))
                            {
                                ResourceItems.Add(NewResourceItem(pair));
                                break;
                            }
                        }
                    }

                }
            }
            catch (Exception)
            {
                // Any exception during the search, such as an invalid pattern, is shown as a
                // localized message instead of propagating.
                MessageBox.Show(ResourceService.GetString("NcConfig.Localizer.RegularSearchException"));
            }

        }

        /// <summary>
        /// 根据资源Pair创建ResourceItem
        /// </summary>
        private ResourceItem NewResourceItem(KeyValuePair<string, Dictionary<string, string>> pair)
        {
            // Builds a row the same way as RebuildResourceItems: LanguageTags and ResourceStrings
            // are filled in parallel in the inner dictionary's enumeration order, so index i of
            // both refers to the same language.
            ResourceItem item = new ResourceItem
            {
                Key = pair.Key
            };
            foreach (KeyValuePair<string, string> pairItem in pair.Value)
            {
                item.LanguageTags.Add(pairItem.Key);
                item.ResourceStrings.Add(pairItem.Value);
            }
            return item;

        }

        #endregion

        #endregion

        #region 显示语言

        #region 实时更新全选项全选项

        /// <summary>
        /// 实时更新全选项
        /// </summary>
        public bool? IsCheckAll
        {
            get
            {
                // The getter ignores the stored value and recomputes it from LanguageItems on
                // every read.
                return UpdateIsCheckAll();
            }
            set
            {
                // Only true checks every language; false and null both uncheck every language.
                if (value == true)
                {
                    isCheckAll = value;
                    foreach (LanguageItem item in LanguageItems)
                    {
                        item.IsChecked = true;
                    }
                }
                else
                {
                    isCheckAll = false;
                    foreach (LanguageItem item in LanguageItems)
                    {
                        item.IsChecked = false;
                    }
                }
                // Raised after the loop, so the next read recomputes from the items just changed.
                RaisePropertyChanged(() => IsCheckAll);
            }
        }

        #endregion

        #region 语言集

        /// <summary>
        /// 语言集
        /// </summary>
        public ObservableCollection<LanguageItem> LanguageItems
        {
            get
            {
                return languageItems;
            }
            protected set
            {
                languageItems = value;
                RaisePropertyChanged(() => LanguageItems);
            }
        }

        #endregion

        /// <summary>
        /// 初始化语言集
        /// </summary>
        public void InitializeLanguageItems()
        {
            // Every language tag of the corpus becomes a checked item, in the order of the
            // ResourceCollections keys, which is the order RebuildDataGridColumns uses for column
            // indexes.
            List<LanguageItem> tmpLanguageItems = new List<LanguageItem>();
            foreach (string languageTag in LocalizerManager.Instance.LocalCorpus.ResourceCollections.Keys)
            {
                LanguageItem item = new LanguageItem { LanguageTag = languageTag, IsChecked = true };
                tmpLanguageItems.Add(item);
            }
            LanguageItem zhCN = tmpLanguageItems.Find(item => item.LanguageTag == "zh-CN");
            if (zhCN != null)
            {
                zhCN.IsChecked = true;
            }
            LanguageItem firstItem = tmpLanguageItems.Find(item => true);
            if (firstItem != null)
            {
                firstItem.IsChecked = true;
            }
            // A new collection is assigned rather than the old one refilled, so bindings get a
            // single LanguageItems property change.
            LanguageItems = new ObservableCollection<LanguageItem>(tmpLanguageItems);
        }

        /// <summary>
        /// 重建语言集
        /// </summary>
        public void RebuildLanguageItems()
        {
            // Maps each current tag to its IsChecked state so a rebuild keeps user choices; tags
            // new to the corpus start checked and tags no longer in it are dropped. Example: old
            // states {en-US: unchecked} with corpus keys en-US, de-DE give en-US unchecked and
            // de-DE checked.
            Dictionary<string, bool> tmpDictionary = new Dictionary<string, bool>();
            foreach (LanguageItem item in LanguageItems)
            {
                tmpDictionary.Add(item.LanguageTag, item.IsChecked);
            }

            List<LanguageItem> tmpLanguageItems = new List<LanguageItem>();
            foreach (string languageTag in LocalizerManager.Instance.LocalCorpus.ResourceCollections.Keys)
            {
                LanguageItem item = null;
                if (tmpDictionary.ContainsKey(languageTag))
                {
                    item = new LanguageItem { LanguageTag = languageTag, IsChecked = tmpDictionary[languageTag] };
                }
                else
                {
                    item = new LanguageItem { LanguageTag = languageTag, IsChecked = true };
                }
                tmpLanguageItems.Add(item);
            }
            LanguageItems = new ObservableCollection<LanguageItem>(tmpLanguageItems);
        }

        /// <summary>
        /// Derives the three-state select-all value: all checked gives true, none checked gives
        /// false, a mix gives null, and an empty list gives true. Example: three languages with two
        /// checked yield null.
        /// </summary>
        public bool? UpdateIsCheckAll()
        {
            int count = 0;
            int unCheckCount = 0;
            foreach (LanguageItem item in LanguageItems)
            {
                if (item.IsChecked)
                {
                    count++;
                }
                else
                {
                    unCheckCount++;
                }
            }

            if (count != 0 && unCheckCount != 0)
            {
                isCheckAll = null;
            }
            else if (count == 0 && unCheckCount == 0)
            {
                isCheckAll = true;
            }
            else if (count == 0 && unCheckCount != 0)
            {
                isCheckAll = false;
            }
            else if (count != 0 && unCheckCount == 0)
            {
                isCheckAll = true;
            }
            return isCheckAll;
        }

        #endregion

        #region 显示资源项

        #region 列属性

        /// <summary>
        /// 列属性
        /// </summary>
        public ObservableCollection<DataGridColumn> DataGridColumns
        {
            get
            {
                return dataGridColumns;
            }
            set
            {
                dataGridColumns = value;
                RaisePropertyChanged(() => DataGridColumns);
            }
        }

        #endregion

        /// <summary>
        /// 初始化列集
        /// </summary>
        public void InitializeDataGridColumns()
        {
            // Column setup is the same as a rebuild and needs LanguageItems to be filled first.
            RebuildDataGridColumns();
        }

        /// <summary>
        /// 重建列集
        /// </summary>
        public void RebuildDataGridColumns()
        {
            // Builds the read-only Key column first, then one editable text column for each
            // checked language.
            List<DataGridColumn> gridViewColumns = new List<DataGridColumn>();
            // Add Key column
            DataGridTextColumn tmpGridColumn = new DataGridTextColumn
            {
                Header = "Key",
                Width = 150,
                IsReadOnly = true,
                Binding = new Binding("Key") { Mode = BindingMode.TwoWay }
            };
            gridViewColumns.Add(tmpGridColumn);

            // Copies the corpus keys into an indexable list so each checked language can be mapped
            // to its position, which is the index into every row's ResourceStrings.
            Collection<string> languageTags = new Collection<string>(new List<string>(LocalizerManager.Instance.LocalCorpus.ResourceCollections.Keys));
            foreach (LanguageItem item in LanguageItems)
            {
                if (item.IsChecked)
                {
                    // The binding path uses the tag's position among the corpus keys: with keys
                    // en-US, zh-CN and only zh-CN checked, the single language column binds to
                    // ResourceStrings[1]. The PropertyChanged trigger writes each keystroke into
                    // the row's collection, which raises its change notification and can set
                    // IsDirty.
                    tmpGridColumn = new DataGridTextColumn
                    {
                        Header = item.LanguageTag,
                        Width = 200,
                        Binding = new Binding(string.Format("ResourceStrings[{0}]", languageTags.IndexOf(item.LanguageTag))) { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged }
                    };
                    gridViewColumns.Add(tmpGridColumn);
                }
            }
            // Replacing the whole collection raises one DataGridColumns change, so the view can
            // rebuild its columns.
            DataGridColumns = new ObservableCollection<DataGridColumn>(gridViewColumns);
        }


        #region 资源集属性

        /// <summary>
        /// 资源集
        /// </summary>
        public ObservableCollection<ResourceItem> ResourceItems
        {
            get
            {
                return resourceItems;
            }
            set
            {
                resourceItems = value;
                RaisePropertyChanged(() => ResourceItems);
            }
        }

        #endregion

        #region 初始化

        /// <summary>
        /// 从现有数据中初始化资源集
        /// </summary>
        public void InitializeResourceItems()
        {
            RebuildResourceItems(LocalizerManager.Instance.LocalCorpus.ResourceItems);
        }

        /// <summary>
        /// 初始化资源项列表
        /// </summary>
        /// <param name="localItems">资源列表</param>
        public void RebuildResourceItems(Dictionary<string, Dictionary<string, string>> localItems)
        {
            // Clears and refills the existing collection in place, so bindings to ResourceItems
            // keep the same instance; the strings added to each row fire its change handler, which
            // sets IsDirty only when CanEdit is on.
            ResourceItems.Clear();
            foreach (KeyValuePair<string, Dictionary<string, string>> pair in localItems)
            {
                ResourceItem item = new ResourceItem();
                item.Key = pair.Key;
                foreach (KeyValuePair<string, string> pairItem in pair.Value)
                {
                    item.LanguageTags.Add(pairItem.Key);
                    item.ResourceStrings.Add(pairItem.Value);
                }
                ResourceItems.Add(item);
            }
        }

        #endregion

        #endregion

        #region 同步显示模型

        /// <summary>
        /// Writes the shown rows back to the corpus. Each row becomes a language-to-string
        /// dictionary, paired by index from LanguageTags and ResourceStrings. Each dictionary is
        /// copied into LocalCorpus through CopyFrom, and then LocalCorpusChanged is raised so the
        /// view models rebuild. Only rows currently in ResourceItems are written, so after a search
        /// only the matching rows are copied.
        /// </summary>
        public void SynToModel()
        {
            Dictionary<string, Dictionary<string, string>> OneResourceItem = new Dictionary<string, Dictionary<string, string>>();
            foreach (ResourceItem item in ResourceItems)
            {
                string key = item.Key;
                Dictionary<string, string> resourceStringPairs = new Dictionary<string, string>();
                for (int i = 0; i < item.ResourceStrings.Count; i++)
                {
                    resourceStringPairs.Add(item.LanguageTags[i], item.ResourceStrings[i]);
                }
                // Dictionary.Add throws on a repeated key, and the inner Add throws on a repeated
                // language tag, so rows need unique keys and each row unique tags.
                OneResourceItem.Add(key, resourceStringPairs);
            }
            foreach (KeyValuePair<string, Dictionary<string, string>> pair in OneResourceItem)
            {
                LocalizerManager.Instance.LocalCorpus.CopyFrom(pair);
            }
            if (LocalizerManager.LocalCorpusChanged != null)
            {
                // Calls every subscriber, including OnLocalCorpusChanged of this instance and of
                // the settings dialog model once it exists.
                LocalizerManager.LocalCorpusChanged(LocalizerManager.Instance.LocalCorpus);
            }
        }
        #endregion

        #region IsDirtyChanged 事件

        /// <summary>
        /// Carries the new IsDirty value; it is raised from the IsDirty setter only when the value
        /// actually changes.
        /// </summary>
        public event EventHandler<bool> IsDirtyChanged;

        public void RaiseIsDirtyChanged(bool result)
        {
            if (IsDirtyChanged != null)
            {
                // The view model itself is passed as the sender.
                IsDirtyChanged(this, result);
            }
        }

        #endregion
    }
}
