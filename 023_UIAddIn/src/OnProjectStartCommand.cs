/*
 * When an add-in setting enables it, the command listens for the solution service's Loaded event
 * and adds a "UI" node to the project tree that mirrors the configured UI directory. BuildUINode
 * creates the root and calls BuildFile, which recurses through subfolders and adds only the files
 * whose names match a regex read from the add-in tree. Each node gets a context menu, and file
 * nodes open in the editor on double-click. Folder and file failures during the walk are gathered
 * in loadErrorList. They are reported together in a message box and the build message view once
 * building stops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Windows;
using System.Threading.Tasks;
using System.IO;
using System.Text.RegularExpressions;
using Toc.Project.AddIn.Command;
using System.Windows.Controls;
using Toc.Project.AddIn.ViewModel;
using ICSharpCode.SharpDevelop;
using ICSharpCode.Core;
using NcConfig.Controls.Tree;
using ICSharpCode.Core.Presentation;


namespace UI.AddIn
{
    /// <summary>
    /// 项目打开时更新配置树
    /// </summary>
    public class OnProjectStartCommand : AbstractMenuCommand
    {
        public OnProjectStartCommand()
        {
            // Only text that parses as true ("True" or "true") subscribes; any other value leaves
            // the UI node out entirely.
            var enable = GetAddInString("/NcConfig/UI/Config", "Enable");
            bool isEnable = false;
            if (bool.TryParse(enable, out isEnable) && isEnable)
            {
                // The command's only effect comes from this subscription, since Run is empty.
                SD.GetService<NcConfig.ISolutionService>().Loaded += OnProjectStartCommand_Loaded;
            }
        }
        /// <summary>
        /// 加载项目时，注册一个新的目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnProjectStartCommand_Loaded(object sender, EventArgs e)
        {
            // The Loaded sender must be the ProjectTreeViewModel; any other sender is ignored.
            var projModel = sender as ProjectTreeViewModel;
            if (projModel != null)
            {
                var uiTreeItem = this.BuildUINode(projModel);
                if (uiTreeItem != null)
                {
                    projModel.AddExternalNode(uiTreeItem);
                }
            }
        }
        #region Menu Building
        /// <summary>
        /// UI目录加载错误
        /// </summary>
        List<ErrorFile> loadErrorList = new List<ErrorFile>();
        private NcConfig.Controls.Tree.TreeItem BuildUINode(ProjectTreeViewModel treeModel)
        {
            TreeItem parent = null;
            try
            {
                // Reset for each build so errors from an earlier load are not reported again;
                // BuildFile appends to this list throughout its recursion.
                loadErrorList = new List<ErrorFile>();
                parent = treeModel.Tree.NewItem();
                // The root's own Type stays unset, so CreateContextMenu below gives it the empty,
                // collapsed menu.
                parent.ParentID = "melrorix";
                parent.Label = "UI";
                parent["ID"] = "ui";
                parent["Icon"] = "Icons.16x16.Assembly";
                parent.IsExpanded = true;
                parent.Visibility = Visibility.Visible;
                parent.ContextMenu = this.CreateContextMenu(parent);
                // A missing or unreadable folder does not reach the catch below; BuildFile records
                // it in loadErrorList instead.
                DirectoryInfo treeRom = new DirectoryInfo(NcConfig.Phoenix.Instance.UIDir);
                BuildFile(treeRom, parent);
            }
            catch (Exception ex)
            {
                // Only failures outside BuildFile land here, such as creating the root item;
                // parent may then be null or partly built and is still returned.
                System.Windows.MessageBox.Show(ResourceService.GetString("NcConfig.UI.OnLoadTreeFailed") + ex.Message);
            }
            finally
            {
                // Runs whether or not the build threw, so collected folder and file errors are
                // reported as soon as the walk stops.
                if (loadErrorList.Count > 0)
                {
                    // Each entry is the formatted path-and-message resource, plus an optional tip
                    // keyed by exception type, e.g. NcConfig.UI.Tips.UnauthorizedAccessException;
                    // a failed tip lookup is swallowed and the message goes out without it.
                    var errList = loadErrorList.ConvertAll((ef) => {
                        var message = $"{string.Format(ResourceService.GetString("NcConfig.UI.ErrorFileString"), ef.Path, ef.exception.Message)}";
                        var typeName = ef.exception.GetType().Name;
                        string tipsMsg = null;
                        try
                        {
                            tipsMsg = ResourceService.GetString("NcConfig.UI.Tips." + typeName);
                            if (!string.IsNullOrEmpty(tipsMsg))
                            {
                                message += tipsMsg;
                            }
                        }
                        catch { }

                        return message;
                    });
                    string msg = ResourceService.GetString("NcConfig.UI.OnLoadFolderFileFailed") + Environment.NewLine +
                        string.Join(Environment.NewLine, errList);

                    // Shown from a pool thread so BuildUINode returns and the node is added
                    // without waiting for the user to close the box.
                    var task = Task.Run(() => {
                        MessageBox.Show(msg);
                        TaskService.BuildMessageViewCategory.AppendLine(msg);
                    });
                }
            }
            // Callers must expect null when the root item could not be created.
            return parent;
        }
        /// <summary>
        /// Walks depth first: each subdirectory is added and filled before the next, and this
        /// folder's files come after all its subdirectories.
        /// </summary>
        private void BuildFile(DirectoryInfo folder, TreeItem parent)
        {
            // 解析目录
            try
            {
                var dirs = folder.GetDirectories();
                foreach (var dir in dirs)
                {
                    TreeItem treeItem = parent.OwnerTree.NewItem();
                    // The full path doubles as the item ID, and children take it as ParentID, so
                    // the tree is linked by path.
                    treeItem.ID = dir.FullName;
                    treeItem.ParentID = parent.ID;
                    treeItem.DataObject = dir;
                    treeItem.Label = dir.Name;
                    treeItem["Type"] = "directory";
                    treeItem.ExpandedIcon = "ProjectBrowser.Folder.Open";
                    treeItem[treeItem.OwnerTree.IconField] = "ProjectBrowser.Folder.Closed";
                    // Created after Type is set so CreateContextMenu sees "directory" and returns
                    // the empty menu.
                    treeItem.ContextMenu = this.CreateContextMenu(treeItem);
                    parent.ChildItem.Add(treeItem);
                    this.BuildFile(dir, treeItem);

                }
            }
            catch (Exception ex)
            {
                // A failing GetDirectories is recorded once per folder path, compared
                // case-insensitively; the file pass below still runs for the same folder.
                if (!string.IsNullOrEmpty(folder?.FullName) && !loadErrorList.Exists((ef) => { return ef.Path.Equals(folder?.FullName, StringComparison.OrdinalIgnoreCase); }))
                {
                    loadErrorList.Add(new ErrorFile() { Path = folder?.FullName, exception = ex });
                }
            }

            try
            {
                // FileType from the add-in tree is a regex pattern, and it is read again for every
                // folder visited.
                var typeReg = GetAddInString("/NcConfig/UI/Config", "FileType");
                var fileList = folder.GetFiles();
                var dataDict = fileList.ToDictionary(f => f.Name, f => f);
                // Names are joined one per line and matched in Multiline mode, so ^ and $ anchor
                // to each name: with a.xml and b.txt and the pattern ^.*\.xml$, only a.xml
                // matches.
                var dataDictStr = string.Join("\n", fileList.ToList().ConvertAll((f) => { return f.Name; }));
                var regex = new Regex(typeReg, RegexOptions.Multiline);//多行匹配模式
                foreach (Match match in regex.Matches(dataDictStr))
                {
                    // A match that covers only part of a name is not a dictionary key and gets
                    // skipped below.
                    var fileName = match.Value?.Trim();
                    string fullName = null;
                    try
                    {
                        //如果文件名为空或者配置树中找不到文件则直接跳过。
                        if (string.IsNullOrEmpty(fileName) || !dataDict.ContainsKey(fileName))
                        {
                            continue;
                        }
                        var file = dataDict[fileName];

                        //封装节点的步骤是：封装数据对象，添加到父节点（设置父子关系），设置必要属性（如图标，名称等）。
                        TreeItem file2Tree = parent.OwnerTree.NewItem();
                        file2Tree.ID = file.FullName;
                        fullName = file.FullName;
                        file2Tree.ParentID = parent.ID;
                        file2Tree.DataObject = file;
                        file2Tree.Label = file.Name;
                        file2Tree["Type"] = "file";
                        // Set after Type is "file", so this node receives the File menu from the
                        // add-in tree.
                        file2Tree.ContextMenu = this.CreateContextMenu(file2Tree);
                        var iconStr = IconService.GetImageForFile(file.FullName);
                        if (string.IsNullOrEmpty(iconStr))
                        {
                            iconStr = "ConfigTree.16x16.OtherFile";
                        }
                        file2Tree[file2Tree.OwnerTree.IconField] = iconStr;
                        // The extension keeps its dot, e.g. ".xml".
                        file2Tree["FileType"] = file.Extension;
                        parent.ChildItem.Add(file2Tree);
                        // The file is read back from the sender's DataObject rather than captured,
                        // so the handler follows whatever FileInfo the item holds when clicked.
                        file2Tree.MouseDoubleClick += (sender, e) =>
                        {
                            TreeItem sen = sender as TreeItem;
                            if (sen != null)
                            {
                                var curfile = sen.DataObject as FileInfo;
                                if (curfile != null)
                                {
                                    this.OpenFile(curfile.FullName);
                                    // Marked handled only once a file was opened, so later
                                    // handlers of the same double-click do not act on it.
                                    e.Handled = true;
                                }
                            }
                        };
                    }
                    catch (Exception ex)
                    {
                        // A failure while building one file's node is recorded under the
                        // containing folder's path, and the loop moves on to the next match.
                        if (!string.IsNullOrEmpty(folder?.FullName) && !loadErrorList.Exists((ef) => { return ef.Path.Equals(fullName ?? fileName, StringComparison.OrdinalIgnoreCase); }))
                        {
                            loadErrorList.Add(new ErrorFile() { Path = folder?.FullName, exception = ex });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached when listing or matching fails as a whole, e.g. an invalid FileType
                // pattern; none of this folder's files then appear in the tree.
                if (!string.IsNullOrEmpty(folder?.FullName) && !loadErrorList.Exists((ef) => { return ef.Path.Equals(folder?.FullName, StringComparison.OrdinalIgnoreCase); }))
                {
                    loadErrorList.Add(new ErrorFile() { Path = folder?.FullName, exception = ex });
                }
            }

        }

        private void OpenFile(string file)
        {
            // Sets SharpDevelop's global SaveUsingTemporaryFile option before each open; it stays
            // set for every file afterwards.
            SD.FileService.SaveUsingTemporaryFile = true;
            FileService.OpenFile(file);
        }

        /// <summary>
        /// 创建右键菜单
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public ContextMenu CreateContextMenu(TreeItem item)
        {
            ContextMenu menu = null;
            string contextMenuPath = "/NcConfig/UI/ContextMenu/UI/";
            // A null Type, as on the root, falls to the else branch.
            if (item["Type"]?.ToString() == "file")
            {
                // Path.Combine keeps the trailing slash, giving /NcConfig/UI/ContextMenu/UI/File.
                menu = MenuService.CreateContextMenu(item, Path.Combine(contextMenuPath, "File"));
            }
            else
            {
                // Directories and the root get a zero-size, collapsed menu, so right-clicking them
                // shows nothing.
                menu = new ContextMenu();
                menu.Height = 0;
                menu.Width = 0;
                menu.Visibility = Visibility.Collapsed;
            }
            return menu;
        }
        private string GetAddInString(string path, string node, bool isLastNode = true)
        {
            string nodeStr = "";
            // The items of the node's own path (e.g. /NcConfig/UI/Config/Enable); only the last built item is
            // returned. An empty list makes the index throw.
            var nodeList = AddInTree.BuildItems<string>(path + "/" + node, node, true);
            nodeStr = nodeList[0];
            nodeStr = nodeList[nodeList.Count - 1];
            return nodeStr;
        }
        #endregion

        /// <summary>
        /// Left empty because the work happens through the Loaded subscription made in the
        /// constructor.
        /// </summary>
        public override void Run()
        {
        }
    }
    /// <summary>
    /// Holds one failed path and its exception from BuildFile until BuildUINode's finally block
    /// turns it into a message line.
    /// </summary>
    class ErrorFile
    {
        public string Path;
        public Exception exception;
    }
}
