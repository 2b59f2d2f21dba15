/*
 * Builds and maintains a single shared project tree of tocs, their subfolders and files, loaded
 * from TocService and the file system, and drives its filtering, context menus, file opening and
 * refresh. LoadTree fills baseData with a root node, a "tocs" node and one folder node per toc,
 * then hands the list to the Tree control and sets a view filter. Two predicates decide
 * visibility: a default view limited to manifest-listed and .toc files, and a show-all view.
 * Refresh requests go through DoRefreshTree(bool), which records expanded and selected node IDs,
 * runs the worker, and rebuilds the tree on the UI dispatcher. Saving an opened .toc file triggers
 * the same refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using ICSharpCode.Core;
using ICSharpCode.Core.Presentation;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;
using NcConfig;
using NcConfig.ConfigHelper.Toc;
using NcConfig.Controls.Tree;
using NcTools.ExternalLibrary;
using Toc.Project.AddIn.Library;

namespace Toc.Project.AddIn.ViewModel
{
    /// <summary>
    /// 工程树界面
    /// </summary>
    public class ProjectTreeViewModel : ViewModelBase
    {
        #region 现有的编译环境下，新属性必需带有字段，否则只能读不能写
        /// <summary>
        /// Single shared instance, created on the first read of Instance.
        /// </summary>
        private static ProjectTreeViewModel instance;

        /// <summary>
        /// Top-level list handed to Tree.LoadData; it holds only the root node, and the rest of the
        /// hierarchy hangs off ChildItem collections.
        /// </summary>
        private List<TreeItem> baseData;
        /// <summary>
        /// Toc folders keyed by name. LoadTree replaces this with TocService's dictionary, so after
        /// loading, the key comparison is whatever that dictionary uses.
        /// </summary>
        private Dictionary<string, TocDirectory> tocsDict;
        private string luaConfigPath;
        private bool isShowAll;
        private ICommand collapseAllTreeNodeCommand;
        private ICommand showAllTocFileCommand;
        private ICommand refreshTreeCommand;
        private readonly Dictionary<string, System.Windows.Controls.ContextMenu> contextMenuDictionary = new Dictionary<string, System.Windows.Controls.ContextMenu>();
        /// <summary>
        /// Both filter delegates are created once in the constructor, so DoShowAll just swaps
        /// between the same two instances.
        /// </summary>
        private Predicate<object> defaultViewPredicate;
        private Predicate<object> showAllViewPredicate;
        /// <summary>
        /// Background worker used by DoRefreshTree(bool); its DoWork handler marshals the actual
        /// rebuild back to the Tree's dispatcher.
        /// </summary>
        private RefreshTreeService worker;
        /// <summary>
        /// Nodes added through AddExternalNode are recorded here in addition to being placed in the
        /// Tree.
        /// </summary>
        private readonly List<TreeItem> outsideNode = new List<TreeItem>();
        #endregion

        private ProjectTreeViewModel()
        {
            Tree = new Tree();
            Tree.ValueField = "Label";
            baseData = new List<TreeItem>();
            tocsDict = new Dictionary<string, TocDirectory>(StringComparer.OrdinalIgnoreCase);
            worker = new RefreshTreeService();
            // The refresh work is wired once here, so every RunWorkerAsync call ends in
            // DoRefreshWork.
            worker.DoWork += DoRefreshWork;

            showAllViewPredicate = ShowAllViewFilter;
            defaultViewPredicate = DefaultViewFilter;
        }

        #region 继承的类，绑定属性

        /// <summary>
        /// 控件，作为绑定属性
        /// </summary>
        public Tree Tree { get; internal set; }

        #endregion 

        #region 实例及句柄

        /// <summary>
        /// 窗口实例
        /// </summary>
        public static ProjectTreeViewModel Instance
        {
            get
            {
                // Lazy creation: the constructor and its worker subscription run only on the first
                // access.
                if (instance == null)
                {
                    instance = new ProjectTreeViewModel();
                }
                return instance;
            }
        }

        /// <summary>
        /// 窗口加载前的动作
        /// </summary>
        public void Init()
        {
            // The tree is built before the solution-loaded event is raised, so listeners see
            // populated nodes; DoRefreshTree repeats the same order.
            LoadTree();
            ISolutionService solutionService = SD.GetService<ISolutionService>();
            solutionService.RaiseLoadedEvent();
        }

        #endregion

        #region 相关方法

        /// <summary>
        /// 数加载
        /// </summary>
        private void LoadTree()
        {
            //设置默认状态，显示模式=显示原始模式
            IsShowAll = false;
            // Root node; its ID "melrorix" is the ParentID of the tocs node and one of the two IDs
            // the default filter always shows.
            TreeItem root = Tree.NewItem();
            root["Label"] = "MelroRix";
            root["ParentID"] = "";
            root["ID"] = "melrorix";
            root["Icon"] = "ConfigTree.32x32.MelroRix";
            root.IsExpanded = true;
            baseData.Add(root);

            //Tocs节点
            TreeItem tocsNode = Tree.NewItem();
            tocsNode["Label"] = "Tocs";
            tocsNode["ParentID"] = "melrorix";
            tocsNode["Icon"] = "ConfigTree.16x16.Tocs";
            tocsNode["ID"] = "tocs";
            // CreateContextMenu picks the Root menu path because this node's ID is exactly "tocs".
            tocsNode.ContextMenu = CreateContextMenu(tocsNode);
            tocsNode.IsExpanded = true;
            root.ChildItem.Add(tocsNode);

            // Cleared before each load so a previous failure does not carry over into a refresh.
            TocsLuaFileHasError = false;
            try
            {
                // If reading the dictionary throws, a message is shown and the method returns
                // before Tree.LoadData and the event subscriptions below, leaving the tree without
                // data.
                tocsDict = TocService.Instance.TocsDictionary;
            }
            catch (NLua.Exceptions.LuaScriptException luaEx)
            {
                NcMessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Tocs.InitTocsError"), string.IsNullOrEmpty(luaEx.Source) ? string.Empty : "(" + luaEx.Source + ")"), MessageBoxImage.Exclamation, MessageBoxButton.OK);
                return;
            }
            catch (Exception ex)
            {
                NcMessageBox.Show(ex.Message, MessageBoxImage.Asterisk, MessageBoxButton.OK);
                TaskService.BuildMessageViewCategory.AppendLine(ex.StackTrace);
                return;
            }


            #region check lua file config item
            try
            {
                // A null sorted list or an exception while reading it both count as a broken
                // Tocs.lua.
                if (TocService.Instance.SortedTocsList == null)//check Tocs.lua error 
                {
                    TocsLuaFileHasError = true;
                }
            }
            catch (Exception)//check Tocs.lua error 
            {
                TocsLuaFileHasError = true;
            }

            if (TocsLuaFileHasError)
            {
                // On a broken Tocs.lua every toc is marked enabled, so the default filter cannot
                // hide any toc folder because of a bad enable setting.
                foreach (TocDirectory itemToc in tocsDict.Values)
                {
                    itemToc.IsEnable = true;
                }
                // The error message is raised from a task, so LoadTree carries on building the
                // tree without waiting; the path lookup has its own catch so the message still
                // appears, with an empty path, if that lookup fails.
                Task.Run(() =>
                {
                    string tocsluapath = "";
                    try
                    {
                        tocsluapath = TocService.Instance.TocsLuaPath;
                    }
                    catch (System.Exception ex)
                    {
                        TaskService.BuildMessageViewCategory.AppendLine(ex.Message + ex.StackTrace);
                    }
                    Toc.Project.AddIn.Library.NcMessageBox.Show(ResourceService.GetString("NcConfig.Tocs.TocsLuaFileError")+ ":(" + tocsluapath + ")", MessageBoxImage.Exclamation, MessageBoxButton.OK);
                });

            }
            #endregion

            foreach (KeyValuePair<string, TocDirectory> dic in tocsDict)
            {
                TocDirectory toc = dic.Value;
                TreeItem tocFolder = Tree.NewItem();
                // When the folder name and toc name do not fit, the folder is appended: toc "Mill"
                // in folder "mill_2" gets the label "Mill(mill_2)".
                tocFolder["Label"] = toc.TocName + (!toc.IsFitFolderAndToc ? "(" + toc.FolderName + ")" : string.Empty);
                tocFolder["ParentID"] = "tocs";
                // The folder name is the node ID and becomes the ParentID of the subfolders and
                // files added by AddTocFile.
                tocFolder["ID"] = toc.FolderName;
                tocFolder["Type"] = "tocfolder";
                tocFolder["Icon"] = toc.ImageSource;
                tocFolder.DataObject = toc;
                tocFolder.ContextMenu = CreateContextMenu(tocFolder);
                tocsNode.ChildItem.Add(tocFolder);
                AddTocFile(tocFolder);
            }
            // Data is loaded only after the whole hierarchy is built; the default filter is
            // applied first and then possibly replaced just below.
            Tree.LoadData(baseData);
            Tree.Filter = defaultViewPredicate;

            // Outside OEM work mode the tree starts in show-all mode, overriding the IsShowAll =
            // false set at the top.
            if (!TocService.Instance.IsOEMWorkMode) 
            {
                IsShowAll = true;
                DoShowAll();
            }
            

            //事件
            Tree.OnTreeItemMouseDoubleClick += Tree_OnTreeItemMouseDoubleClick;
            // Handlers are attached after the data is loaded.
            Tree.OnTreeItemMouseRightButtonDown += Tree_OnTreeItemMouseRightButtonDown;
            Tree.OnTreeItemExpanded += Tree_OnTreeItemExpanded;
        }

        /// <summary>
        /// 选择时处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Tree_OnTreeItemExpanded(object sender, RoutedEventArgs e)
        {
            TreeItem node = sender as TreeItem;
            // While TreeRefreshingTag is set, expansions come from state being restored, so they
            // must not move focus or selection.
            if (node != null && node.IsExpanded && !TreeRefreshingTag)
            {
                node.Focus();
                node.IsSelected = true;
                e.Handled = true;
            }
        }

        /// <summary>
        /// 右键单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Tree_OnTreeItemMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            TreeItem node = sender as TreeItem;
            if (node != null)
            {
                node.Focus();
                node.IsSelected = true;
                e.Handled = true;
            }
        }

        /// <summary>
        /// 双击节点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Tree_OnTreeItemMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            TreeItem node = sender as TreeItem;
            if (node != null)
            {
                // Only file nodes carry a TocFile; double-clicking folders or the root falls
                // through unhandled.
                TocFile tocfile = node.DataObject as TocFile;
                if (tocfile != null)
                {
                    OpenFile(tocfile.FullName);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// 启用指定的Toc
        /// </summary>
        /// <param name="tocName"></param>
        private void EnableToc(string tocName)
        {
            // An unknown toc name is ignored rather than throwing.
            if (tocsDict.ContainsKey(tocName))
            {
                tocsDict[tocName].IsEnable = true;
            }
        }

        /// <summary>
        /// 添加Toc下的文件
        /// </summary>
        /// <param name="item"></param>
        private void AddTocFile(TreeItem item)
        {
            // Declared outside the try so the catch can name the toc; it is only set after
            // subfolders are built, so a failure while building subfolders reports an empty path.
            string path = "";
            try
            {
                TocDirectory tocDirectory = item.DataObject as TocDirectory;
                if (tocDirectory != null)
                {
                    // Subfolders are added before the files, so folder nodes come first among the
                    // children.
                    var directories = tocDirectory.DirectoryInfo.GetDirectories();
                    if (directories.Length != 0)
                    {
                        foreach (var directory in directories)
                        {
                            BuildChildDirectory(item, tocDirectory, directory);
                        }
                    }

                    //*****add before lua file process 
                    path = tocDirectory.Path;
                    //*****
                    var files = tocDirectory.DirectoryInfo.GetFiles();
                    if (files.Length != 0)
                    {
                        // The manifest is read only for files directly in the toc folder; files in
                        // subfolders go through AddItem without it and so are hidden in the
                        // default view.
                        var tocFlieLists = GetTocFlieList(tocDirectory);
                        foreach (var file in files)
                        {
                            AddItem(file, tocDirectory, item, tocFlieLists);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                NcMessageBox.Show(ResourceService.GetString("NcConfig.Tocs.LoadTocFileError") + path, MessageBoxImage.Asterisk, MessageBoxButton.OK);
                TaskService.BuildMessageViewCategory.AppendLine(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// 添加文件树
        /// </summary>
        /// <param name="file">文件</param>
        /// <param name="tocDirectory">Toc下的目录</param>
        /// <param name="parentItem">父节点</param>
        /// <param name="tocIncludeFile">是否是已包含文件</param>
        private void AddItem(FileInfo file, TocDirectory tocDirectory, TreeItem parentItem, Dictionary<string, bool> tocIncludeFile = null)
        {
            // Files for which IsEncrypt returns false get no node at all.
            if (!TocService.Instance.IsEncrypt(file.FullName))
            {
                return;
            }

            TocFile tocFile = new TocFile(file.FullName) { TocDirectory = tocDirectory };

            TreeItem tocFileNode = Tree.NewItem();
            tocFileNode["Label"] = file.Name;
            tocFileNode["ParentID"] = parentItem.ID;
            tocFileNode["ID"] = file.FullName;
            tocFileNode["Type"] = "file";
            tocFileNode["Icon"] = tocFile.ImageSource;
            tocFileNode["FileType"] = tocFile.Extension;
            tocFileNode.DataObject = tocFile;

            // A file is shown by default when its lowercased name is a manifest entry or it has
            // the .toc extension; with a manifest of {"main.lua"}, "Main.lua" and "x.toc" show
            // while "other.lua" is hidden. With no manifest passed, every file is hidden by
            // default.
            if (tocIncludeFile != null && (tocIncludeFile.ContainsKey(file.Name.ToLower()) || TocService.IsFileType(file.Name, ".toc")))
            {
                tocFile.IsDefaultShow = true;
                tocFile.IsShow = true;
            }
            else
            {
                tocFile.IsDefaultShow = false;
                tocFile.IsShow = false;
            }
            tocFileNode.ContextMenu = CreateContextMenu(tocFileNode);
            parentItem.ChildItem.Add(tocFileNode);
        }

        /// <summary>
        /// 当文件中有文件夹时，递归建立节点
        /// </summary>
        /// <param name="parentItem"></param>
        /// <param name="tocDirectory"></param>
        /// <param name="directory"></param>
        private void BuildChildDirectory(TreeItem parentItem, TocDirectory tocDirectory, DirectoryInfo directory)
        {
            //*****add the var before add to parent node
            TreeItem childDirectoryNode = Tree.NewItem();
            // Each subfolder keeps a reference to its owning toc, and its files are attached to
            // that same toc.
            NormalDirectory childToc = new NormalDirectory(directory.FullName) { TocDirectory = tocDirectory };
            //*****

            childDirectoryNode.DataObject = childToc;
            childDirectoryNode["Label"] = childToc.FolderName;
            childDirectoryNode["ParentID"] = parentItem.ID;
            // The full path is the ID, which is why DoRefreshTree(bool) treats rooted IDs as
            // file-system paths when remapping expanded nodes.
            childDirectoryNode["ID"] = childToc.Path;
            childDirectoryNode["Type"] = "normalfolder";
            childDirectoryNode["Icon"] = PresentationResourceService.GetBitmapSource(childToc.ImageSource);
            childDirectoryNode.ExpandedIcon = childToc.ExpandedImage;
            childDirectoryNode.ContextMenu = CreateContextMenu(childDirectoryNode);
            parentItem.ChildItem.Add(childDirectoryNode);
            // Files are added before deeper folders here, and the recursion goes as deep as the
            // folder nesting.
            var files = directory.GetFiles();
            foreach (var childFile in files)
            {
                AddItem(childFile, tocDirectory, childDirectoryNode);
            }

            var directories = directory.GetDirectories();
            foreach (var childDirectory in directories)
            {
                BuildChildDirectory(childDirectoryNode, tocDirectory, childDirectory);
            }
        }

        /// <summary>
        /// 获取Toc.lua文件中的定义
        /// </summary>
        /// <param name="tocDirectory"></param>
        /// <returns></returns>
        private Dictionary<string, bool> GetTocFlieList(TocDirectory tocDirectory)
        {
            // Case-insensitive, so the lowercasing below does not limit matching; a missing toc
            // file returns an empty dictionary.
            Dictionary<string, bool> items = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

            string tocFileFullPath = tocDirectory.TocFileFullPath;

            if (File.Exists(tocFileFullPath))
            {
                string tocText = File.ReadAllText(tocFileFullPath);
                // Uses .NET balancing groups: it matches a brace block whose nested braces are
                // balanced, so inner tables do not end the match early.
                string mathingBrackets = @"{[^{}]*(((?'Open'{)[^{}]*)+((?'-Open'})[^{}]*)+)*(?(Open)(?!))}";


                // For toc "Main" and text Tocs.Main.Manifest = {"a.lua", "b.lua"}, the first match
                // takes the whole assignment, the second isolates {"a.lua", "b.lua"}, and trimming
                // and splitting give keys "a.lua" and "b.lua". The toc name is inserted unescaped,
                // so its characters act as regex syntax.
                string pattern = "Tocs." + tocDirectory.TocName + ".Manifest" + @"\s?=\s?" + mathingBrackets;

                Regex reg = new Regex(pattern, RegexOptions.Multiline);
                Match match = reg.Match(tocText);

                string tocFileItems = match.Value;

                reg = new Regex(mathingBrackets);
                match = reg.Match(tocFileItems);

                // Trimming all leading and trailing braces leaves nested braces inside; if nothing
                // matched, the value is empty and the split yields a single empty key.
                tocFileItems = match.Value.Trim(new[] { '{', '}' });

                foreach (string fileName in tocFileItems.Split(new[] { ',' }))
                {
                    string name = fileName.Trim().Trim(new char[] { '"' }).ToLower();
                    items[name] = true;
                }
            }

            return items;
        }

        /// <summary>
        /// 创建节点中的右键菜单
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public System.Windows.Controls.ContextMenu CreateContextMenu(TreeItem item)
        {
            System.Windows.Controls.ContextMenu menu = null;
            string path = @"/NcConfig/Tocs/ContextMenu/Tocs/";
            // Menus come from add-in tree paths under /NcConfig/Tocs/ContextMenu/Tocs/; the root
            // and normal folders get an empty, collapsed, zero-sized menu so right-clicking them
            // shows nothing.
            if (item.ID == "tocs")
            {
                menu = MenuService.CreateContextMenu(item, Path.Combine(path, "Root"));
            }
            else if (item["Type"]?.ToString() == "file")
            {
                menu = MenuService.CreateContextMenu(item, Path.Combine(path, "File"));
            }
            else if (item["Type"]?.ToString() == "tocfolder")
            {
                menu = MenuService.CreateContextMenu(item, Path.Combine(path, "Toc"));
            }
            else
            {
                menu = new System.Windows.Controls.ContextMenu();
                menu.Height = 0;
                menu.Width = 0;
                menu.Visibility = System.Windows.Visibility.Collapsed;
            }
            return menu;
        }

        /// <summary>
        /// 当前工位的error标志
        /// </summary>
        internal bool TocsLuaFileHasError { get; private set; }

        /// <summary>
        /// 当前工位
        /// </summary>
        public string CurrentLuaConfigPath
        {
            get
            {
                return luaConfigPath;
            }
        }

        /// <summary>
        /// 是否显示所有Toc文件
        /// </summary>
        public bool IsShowAll
        {
            get
            {
                return isShowAll;
            }
            set
            {
                isShowAll = value;
                RaisePropertyChanged(() => IsShowAll);
            }
        }

        /// <summary>
        /// 当前工作模式显示
        /// </summary>
        public string CurrentModel
        {
            // A missing resource string is swallowed; the mode label is returned only outside OEM
            // work mode, otherwise an empty string.
            get
            {
                string mode = string.Empty;
                try
                {
                    mode = ResourceService.GetString("NcConfig.Tocs.WorkMode.Bravevia");
                }
                catch
                {
                }
                if (!TocService.Instance.IsOEMWorkMode)
                {
                    return mode;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Command:折叠所有节点 
        /// </summary>
        public ICommand CollapseAllTreeNodeCommand
        {
            get
            {
                // Created on first read and then reused; a value set from outside replaces it.
                return collapseAllTreeNodeCommand ?? (collapseAllTreeNodeCommand = new RelayCommand(DoCollapseAllTreeNode));
            }
            set
            {
                collapseAllTreeNodeCommand = value;
            }
        }

        /// <summary>
        /// 折叠所有节点
        /// </summary>
        public void DoCollapseAllTreeNode()
        {
            // After collapsing everything, the node labelled as the root is expanded again so the
            // top level stays visible.
            Tree.CollapseAll();
            string[] id = { "MelroRix" };
            Tree.ExpandNodeByLabel(id);
        }

        public void DoCollapseNode(TreeItem item, bool isDeeping)
        {
            Tree.CollapseNode(item, isDeeping);
        }

        /// <summary>
        /// Command:显示所有Toc文件
        /// </summary>
        public ICommand ShowAllTocFileCommand
        {
            get
            {
                // Runs DoShowAll, which applies whichever filter matches the current IsShowAll
                // value.
                return showAllTocFileCommand ?? (showAllTocFileCommand = new RelayCommand(DoShowAll));
            }
            set
            {
                showAllTocFileCommand = value;
            }
        }

        /// <summary>
        /// 过滤器的调用
        /// </summary>
        private void DoShowAll()
        {
            // Only assigns the filter; changing which nodes are visible depends on IsShowAll
            // having been set first.
            if (IsShowAll)
            {
                Tree.Filter = showAllViewPredicate;
            }
            else
            {
                Tree.Filter = defaultViewPredicate;
            }
        }

        /// <summary>
        /// Default view: the root and tocs nodes always show, toc folders show when enabled (or
        /// always outside OEM mode), files show when IsDefaultShow is set, and nodes with no data
        /// or raw FileInfo/DirectoryInfo data show.
        /// </summary>
        private bool DefaultViewFilter(object obj)
        {
            bool visible = false;
            TreeItem item = obj as TreeItem;

            if (string.Compare(item.ID, "melrorix", true) == 0 || string.Compare(item.ID, "tocs", true) == 0)
            {
                visible = true;
            }

            if (!visible)
            {
                if (item.DataObject is TocDirectory)
                {
                    visible = (item.DataObject as TocDirectory).IsEnable;
                    if (!TocService.Instance.IsOEMWorkMode)
                    {
                        visible = true;
                    }
                }
                else if (item.DataObject is TocFile)
                {
                    visible = (item.DataObject as TocFile).IsDefaultShow;
                }
                else if (item.DataObject is NormalDirectory)
                {
                    NormalDirectory normalDirectory = item.DataObject as NormalDirectory;
                    // IsShow is reset to false each time this runs, so normal subfolders are
                    // hidden in the default view.
                    normalDirectory.IsShow = false;
                    visible = normalDirectory.IsShow;
                }
                else if (item.DataObject == null || item.DataObject is FileInfo || item.DataObject is DirectoryInfo)
                {
                    visible = true;
                }
            }

            return visible;
        }

        /// <summary>
        /// Show-all view: everything is visible except, in OEM work mode, toc folders that are not
        /// enabled.
        /// </summary>
        private bool ShowAllViewFilter(object obj)
        {
            bool visible = true;
            TreeItem item = obj as TreeItem;

            if (item.DataObject is TocDirectory)
            {
                visible = (item.DataObject as TocDirectory).IsEnable;
            }
            if (!TocService.Instance.IsOEMWorkMode)
            {
                visible = true;
            }

            return visible;
        }

        /// <summary>
        /// 命令：刷新树
        /// </summary>
        public ICommand RefreshTreeCommand
        {
            get
            {
                // The bound command always asks to keep the current expansion and selection.
                return refreshTreeCommand ?? (refreshTreeCommand = new RelayCommand(() => { DoRefreshTree(true); }));
            }
            set
            {
                refreshTreeCommand = value;
            }
        }

        /// <summary>
        /// Full synchronous rebuild; it touches the Tree, so it runs on the UI thread via
        /// DoRefreshWork. The toc dictionary is cleared and the service reset before LoadTree reads
        /// fresh data.
        /// </summary>
        private void DoRefreshTree()
        {
            TreeRefreshingTag = true;

            // LoadTree forces IsShowAll to false (or true outside OEM mode), so the user's choice
            // is saved and restored afterwards.
            bool outerIsShowAll = IsShowAll;

            Tree.ClearTree();
            baseData.Clear();
            tocsDict.Clear();
            TocService.Instance.Reset();

            LoadTree();
            IsShowAll = outerIsShowAll;
            DoShowAll();
            var solutionService = SD.GetService<ISolutionService>();
            solutionService.RaiseLoadedEvent();
        }

        /// <summary>
        /// 树刷新的操作标记
        /// </summary>
        public bool TreeRefreshingTag { get; private set; }

        /// <summary>
        /// 刷新树
        /// </summary>
        /// <param name="keepCurrentState"></param>
        public void DoRefreshTree(bool keepCurrentState)
        {
            // Drops a request while a refresh is already running; the flag is cleared only at the
            // end of DoRefreshWork.
            if (!TreeRefreshingTag)
            {
                TreeRefreshingTag = true;
                List<string> expandIds = new List<string>();
                List<string> expandNames = new List<string>();
                if (keepCurrentState)
                {
                    var expands = Tree.GetExpandNode();
                    foreach (var expand in expands)
                    {
                        string path = expand.ID;
                        // Rooted IDs belong to folder or file nodes. Prefer the OEM copy when both
                        // copies exist, fall back to the default copy when only it exists,
                        // otherwise keep the ID, so expansion can be restored after the tree
                        // switches between locations.
                        if (Path.IsPathRooted(path))
                        {
                            string oemPath = TocService.Instance.GetFileOemPath(path);
                            string defaultPath = TocService.Instance.GetFileDefaultPath(path);
                            if (Directory.Exists(oemPath) && Directory.Exists(defaultPath))
                            {
                                path = oemPath;
                            }
                            else if (!Directory.Exists(oemPath) && Directory.Exists(defaultPath))
                            {
                                path = defaultPath;
                            }
                        }
                        expandIds.Add(path);
                    }
                    // Only the single selected node's ID is recorded, to be reselected after the
                    // rebuild.
                    TreeItem selectedNodeList = Tree.GetSelectedNode();
                    if (selectedNodeList != null)
                    {
                        expandNames.Add(selectedNodeList.ID);
                    }
                }
                // The IDs are handed to the worker because DoRefreshWork reads them back after
                // rebuilding.
                worker.ExpandTocID = expandIds;
                worker.SelectedTocID = expandNames;
                worker.RunWorkerAsync();
            }
        }

        private void DoRefreshWork(object sender, DoWorkEventArgs e)
        {
            // Invoke blocks the worker thread until the rebuild, expansion restore and reselection
            // have all finished, and only then is the refresh flag cleared.
            Tree.Dispatcher.Invoke(DispatcherPriority.Background, (Action)(() =>
            {
                DoRefreshTree();
                Tree.ExpandNodeByID(worker.ExpandTocID.ToArray());
                Tree.SetSelectedNodeByID(worker.SelectedTocID.ToArray());
                TreeRefreshingTag = false;
            }));
        }

        /// <summary>
        /// Open File
        /// </summary>
        /// <param name="file"></param>
        private void OpenFile(string file)
        {
            //由于NC的文件占用时间长，使用写入临时文件再替换的方式处理
            SD.FileService.SaveUsingTemporaryFile = true;
            // Temporary-file saving is switched on before opening so the save of this view uses
            // it.
            var view = FileService.OpenFile(file);
            // Only .toc files subscribe, so saving any other file does not refresh the tree.
            if (TocService.IsFileType(file, ".toc"))
            {
                view.IsDirtyChanged += View_IsDirtyChanged;
            }
        }

        /// <summary>
        /// 事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_IsDirtyChanged(object sender, EventArgs e)
        {
            IViewContent viewContent = sender as IViewContent;
            // A view becoming non-dirty means it was just saved or reverted, which is when the
            // tree may be out of date.
            if (viewContent != null && !viewContent.IsDirty)
            {
                // The thread only queues the refresh with BeginInvoke, so this handler returns
                // before the tree is rebuilt.
                Thread thread = new Thread(() =>
                {
                    Tree.Dispatcher.BeginInvoke(DispatcherPriority.Background, (Action)(() =>
                    {
                        DoRefreshTree(true);
                    }));
                });
                thread.Start();
            }
        }

        /// <summary>
        /// 查找
        /// </summary>
        /// <param name="fullname"></param>
        /// <returns></returns>
        public TreeItem GetFileItem(string fullname)
        {
            // Linear search over all loaded nodes that compares file paths through PathService;
            // returns null when no file node matches.
            return Tree.ListData.Find(node =>
            {
                TocFile tocfile = node.DataObject as TocFile;
                if (tocfile != null && PathService.IsSamePath(tocfile.FullName, fullname))
                {
                    return true;
                }
                return false;
            });
        }

        public void AddExternalNode(TreeItem item)
        {
            // The node is attached under the node whose ID equals its ParentID and is also
            // recorded in outsideNode.
            Tree.AddNode(item, item.ParentID);
            outsideNode.Add(item);
        }
        #endregion
    }
}
