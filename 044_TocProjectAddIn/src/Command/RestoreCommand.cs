/*
 * Moves a TOC directory aside so that its base TOC takes over, after the user confirms and only
 * when BaseToc is set and its path exists. First, every open view is pointed at the file's default
 * path, or closed if no such file exists. Next, the directory is renamed to "<path>.delete" with a
 * shell rename. Then the Tocs Lua file is refreshed, the renamed directory is deleted, and the
 * solution is refreshed. Finally, navigation history and DAC are cleared. Any exception shows the
 * Restore.Failed text together with the exception details.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;
using NcConfig;
using NcConfig.ConfigHelper.Toc;
using NcConfig.Controls.Tree;
using NcTools.ExternalLibrary;
using Toc.Project.AddIn.Library;

namespace Toc.Project.AddIn.Command
{
    public class RestoreCommand : ICommand
    {
        #region ICommand 成员
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            try
            {
                TreeItem ti = parameter as TreeItem;
                if (ti != null)
                {
                    var tocDirectory = ti.DataObject as TocDirectory;
                    if (tocDirectory != null)
                    {
                        // The message box is evaluated first, so the user is asked before the base
                        // path is checked. The else-if also runs after a No answer, so a missing
                        // base path is reported in either case.
                        if (NcMessageBox.Show("NcConfig.Toc.UndoConfirmTips", MessageBoxImage.Asterisk, MessageBoxButton.YesNo) == MessageBoxResult.Yes
                            && tocDirectory.BaseToc != null &&
                                 (System.IO.Directory.Exists(tocDirectory.BaseToc.Path)))
                        {
                            string tocDirPath = tocDirectory.DirectoryInfo.FullName;
                            string newPath = "";//不能为空
                            var views = SD.Workbench.ViewContentCollection.ToArray();
                            // Open editors are moved off the directory before it is renamed, so no
                            // view keeps pointing into the folder being moved.
                            for (var i = views.Length - 1; i >= 0; --i)
                            {
                                var viewContent = views[i];
                                CheckViewContent(viewContent);
                            }

                            try
                            {
                                // Trailing separators are trimmed so the suffix attaches to the
                                // folder name. For example, "C:\P\Tocs\A\" becomes
                                // "C:\P\Tocs\A.delete".
                                newPath = tocDirPath.Trim(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + ".delete";
                                // A ".delete" folder left over from an earlier run would block the
                                // rename, so it is removed first.
                                if (System.IO.Directory.Exists(newPath))
                                {
                                    DeleteDirectory(newPath);
                                }
                                int resultcode = ShellFileOperation.Rename(tocDirPath, newPath);

                                // A nonzero shell result leaves the directory in place and aborts,
                                // before the Lua refresh and solution refresh.
                                if (resultcode != 0)
                                {
                                    string errorDescribe = ShellFileOperation.GetErrorString(resultcode);
                                    NcMessageBox.Show(ResourceService.GetString("NcConfig.Toc.Restore.Failed")
                                       + errorDescribe, MessageBoxImage.Asterisk, MessageBoxButton.OK);
                                    return;
                                }
                            }
                            catch (Exception)
                            {
                                NcMessageBox.Show("NcConfig.Toc.Restore.Failed", MessageBoxImage.Asterisk, MessageBoxButton.OK);
                                return;
                            }
                            // The result of the refresh is not checked here. If deleting the
                            // renamed folder throws afterwards, the Lua file has already been
                            // refreshed.
                            TocService.Instance.RefreshTocsLuaFile();
                            DeleteDirectory(newPath);
                            ICSharpCode.SharpDevelop.SD.GetService<ISolutionService>().RefreshSolution();
                            NavigationService.ClearHistory();
                            TocHelper.ClearDac();
                        }
                        else if (!System.IO.Directory.Exists(tocDirectory.BaseToc.Path))
                        {
                            NcMessageBox.Show("NcConfig.Toc.Restore.Failed.NotTarget", MessageBoxImage.Asterisk, MessageBoxButton.OK);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TaskService.BuildMessageViewCategory.AppendLine(ex.Message + "\r\n" + ex.StackTrace);
                NcMessageBox.Show(ResourceService.GetString("NcConfig.Toc.Restore.Failed") + ex.Message + System.Environment.NewLine + ex.StackTrace, MessageBoxImage.Asterisk, MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Every file of the view is tested against its default path. When that file exists, the
        /// open file is renamed to it, reloaded, and given a new InfoTip, and the method returns.
        /// Otherwise the view's window is closed.
        /// </summary>
        private void CheckViewContent(IViewContent content)
        {
            var files = content.Files;
            for (var i = files.Count - 1; i >= 0; --i)
            {
                var openFile = files[0];
                string filePath = new FileInfo(openFile.FileName.ToString()).FullName;
                string defaultPath = TocService.Instance.GetFileDefaultPath(filePath);
                if (File.Exists(defaultPath))
                {
                    openFile.FileName = new FileName(defaultPath);
                    openFile.ReloadFromDisk();
                    AbstractViewContent viewContent = content as AbstractViewContent;
                    // A view that is not an AbstractViewContent keeps the reloaded file but gets
                    // no InfoTip, and break ends the scan.
                    if (viewContent == null) break;
                    viewContent.InfoTip = defaultPath;
                    return;
                }
                else
                {
                    content.WorkbenchWindow.CloseWindow(true);
                }
            }
        }

        /// <summary>
        /// Attributes are reset only on files directly in the folder, so a read-only file there
        /// does not stop the recursive delete. Files in subfolders keep their attributes.
        /// </summary>
        private void DeleteDirectory(string path)
        {
            foreach (string file in Directory.GetFiles(path))
            {
                File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
            }
            Directory.Delete(path, true);
        }
        #endregion

    }
}
