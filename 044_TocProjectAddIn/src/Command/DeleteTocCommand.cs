/*
 * Deletes a whole TOC directory from the project tree after confirmation, but only when its type
 * is OEMNew or when the service is not in OEM work mode. The work runs in three stages with
 * separate error handling. A failed recursive delete is logged, reported and aborts everything. A
 * failure while closing views or removing the tree node is reported and logged, but the Tocs Lua
 * file is still regenerated. Then ClearDac runs, and the outer catch only logs.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows.Input;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;
using NcConfig.ConfigHelper.Toc;
using NcConfig.Controls.Tree;
using Toc.Project.AddIn.Library;
using Toc.Project.AddIn.ViewModel;
using System.Windows;

namespace Toc.Project.AddIn.Command
{
    public class DeleteTocCommand : ICommand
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
                        if (tocDirectory.TocType == TocType.OEMNew || !TocService.Instance.IsOEMWorkMode)
                        {
                            if (NcMessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Toc.DeleteTips"), tocDirectory.TocName), MessageBoxImage.Asterisk, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                            {
                                string tocDirPath = tocDirectory.DirectoryInfo.FullName;
                                bool deleteSucceed = true;

                                try
                                {
                                    // The delete is recursive. If it throws partway, anything
                                    // already removed stays removed, and the failure branch below
                                    // still returns.
                                    Directory.Delete(tocDirPath, true);
                                }
                                catch (Exception ex1)
                                {
                                    deleteSucceed = false;
                                    TaskService.BuildMessageViewCategory.AppendLine(ex1.Message + "\r\n" + ex1.StackTrace);
                                }

                                if (!deleteSucceed)
                                {
                                    NcMessageBox.Show("NcConfig.Toc.DeleteToc.Failed", MessageBoxImage.Asterisk, MessageBoxButton.OK);
                                    return;
                                }

                                try
                                {
                                    var views = SD.Workbench.ViewContentCollection.ToArray();

                                    for (var i = views.Length - 1; i >= 0; --i)
                                    {
                                        var viewContent = views[i];
                                        var files = viewContent.Files;
                                        for (var j = files.Count - 1; j >= 0; --j)
                                        {
                                            FileInfo fileInfo = new FileInfo(files[0].FileName.ToString());
                                            // Only the name of the file's immediate parent folder
                                            // is compared, not the full path, with ignoreCase set
                                            // to true. For example, a view of "X\mytoc\a.lua"
                                            // matches FolderName "MyToc".
                                            if (string.Compare(fileInfo.Directory.Name, tocDirectory.FolderName, true) == 0)
                                            {
                                                viewContent.WorkbenchWindow.CloseWindow(true);
                                            }
                                        }
                                    }

                                    // The node is removed inside this try. If closing a window
                                    // throws, the node stays in the tree even though the directory
                                    // is already gone.
                                    ti.OwnerTree.DeleteNode(ti);
                                }
                                catch (Exception ex2)
                                {
                                    NcMessageBox.Show("NcConfig.Toc.DeleteToc.DoAfterFailed", MessageBoxImage.Asterisk, MessageBoxButton.OK);
                                    TaskService.BuildMessageViewCategory.AppendLine(ex2.Message + "\r\n" + ex2.StackTrace);
                                }

                                // The Lua file is refreshed even when the previous stage failed. A
                                // false result shows one of two messages, chosen by
                                // TocsLuaFileHasError.
                                if (!TocService.Instance.RefreshTocsLuaFile())
                                {
                                    if (ProjectTreeViewModel.Instance.TocsLuaFileHasError)
                                    {
                                        NcMessageBox.Show("NcConfig.Tocs.TocsLuaFileError", MessageBoxImage.Asterisk, MessageBoxButton.OK);
                                    }
                                    else
                                    {
                                        NcMessageBox.Show("NcConfig.Tocs.UpdateTocsLuaFileFailed", MessageBoxImage.Asterisk, MessageBoxButton.OK);
                                    }
                                }

                                // This runs after every successful directory delete, whatever the
                                // outcome of the Lua refresh.
                                TocHelper.ClearDac();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TaskService.BuildMessageViewCategory.AppendLine(ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        #endregion
    }
}
