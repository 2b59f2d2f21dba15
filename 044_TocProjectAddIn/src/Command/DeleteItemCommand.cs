/*
 * Deletes one TOC file chosen in the project tree, but only when its directory is OEMNew or Boot,
 * or when the service is not in OEM work mode. A file whose name matches ".toc" is refused
 * outright. For any other file the user is asked to confirm, and the file is deleted from disk.
 * Editor windows on that file are then closed, its entry is removed from the owning TOC's Manifest
 * block, and its tree node is dropped. Any exception along the way is only written to the build
 * message view.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Input;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;
using NcConfig.ConfigHelper;
using NcConfig.ConfigHelper.Toc;
using NcConfig.Controls.Tree;
using Toc.Project.AddIn.Library;
using NcTools.ExternalLibrary;
using System.Windows;

namespace Toc.Project.AddIn.Command
{
    public class DeleteItemCommand : ICommand
    {
        #region ICommand 成员

        /// <summary>
        /// This event is never raised in this class, because CanExecute always returns true.
        /// </summary>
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
                    var file = ti.DataObject as TocFile;
                    if (file != null)
                    {
                        // Outside OEM work mode every file may be deleted. In OEM work mode only
                        // files under OEMNew or Boot directories may be deleted. Other files fall
                        // through silently with no message.
                        if (file.TocDirectory.TocType == TocType.OEMNew || file.TocDirectory.TocType == TocType.Boot
                            || !TocService.Instance.IsOEMWorkMode)
                        {
                            string msg = string.Format(ResourceService.GetString("NcConfig.Toc.DeleteTips"), file.Name);
                            // This check comes before the confirmation prompt, so a TOC file is
                            // refused without the user being asked.
                            if (TocService.IsFileType(file.FileInfo.Name, ".toc"))
                            {
                                NcMessageBox.Show(ResourceService.GetString("NcConfig.Toc.CanNotDeleteTocFileTips"),
                                    MessageBoxImage.Asterisk, MessageBoxButton.OK);
                                return;
                            }
                            if (NcMessageBox.Show(msg, MessageBoxImage.Asterisk, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                            {
                                // A failed delete is caught here and turned into a flag. The
                                // method then returns before any window, manifest or tree change,
                                // so the manifest still lists the file.
                                bool deleteSucceed = true;
                                try
                                {
                                    File.Delete(file.FullName);
                                }
                                catch
                                {
                                    deleteSucceed = false;
                                }
                                if (!deleteSucceed)
                                {
                                    NcMessageBox.Show("NcConfig.Toc.Delete.Failed", MessageBoxImage.Asterisk, MessageBoxButton.OK);
                                    return;
                                }
                                // The views are copied to an array and walked backwards, so
                                // closing a window does not alter the sequence being iterated.
                                var views = SD.Workbench.ViewContentCollection.ToArray();

                                #region 查找匹配文件的窗口并关闭
                                for (var i = views.Length - 1; i >= 0; --i)
                                {
                                    var viewContent = views[i];
                                    var files = viewContent.Files;
                                    for (var j = files.Count - 1; j >= 0; --j)
                                    {
                                        string filePath = files[0].FileName.ToString();
                                        FileInfo fileInfo = new FileInfo(filePath);
                                        var dirName = fileInfo.Directory.Name;
                                        if (PathService.IsSamePath(filePath, file.FullName))
                                        {
                                            viewContent.WorkbenchWindow.CloseWindow(true);
                                            // Once this view is closed, break leaves the inner
                                            // loop. The outer loop still continues, so every view
                                            // on the file gets closed.
                                            break;
                                        }
                                    }
                                }
                                #endregion

                                #region 更新Toc.Manifest
                                // The owning TOC file is read with the system default encoding and
                                // written back the same way, so its bytes keep that code page.
                                string tmpPath = file.TocDirectory.TocFileFullPath;
                                var tocText = File.ReadAllLines(tmpPath, Encoding.Default).ToList();
                                // For example, with TocName "Main" the scan looks for the first
                                // line containing "Tocs.Main.Manifest", ignoring case. Every line
                                // up to and including that one is skipped.
                                var firstText = "Tocs." + file.TocDirectory.TocName + ".Manifest";
                                var inManifest = false;
                                for (var i = 0; i < tocText.Count; ++i)
                                {
                                    string line = tocText[i];
                                    if (!inManifest)
                                    {
                                        if (line.IndexOf(firstText, StringComparison.OrdinalIgnoreCase) >= 0)
                                        {
                                            inManifest = true;
                                        }
                                        continue;
                                    }
                                    // The first line that is exactly "}" after trimming ends the
                                    // block, so lines after it are never inspected.
                                    if (string.Compare(line.Trim(), "}") == 0)
                                    {
                                        break;
                                    }
                                    // The match is by whole file name and ignores case. At most one line
                                    // is removed.
                                    if (!line.Split(',')
                                        .Any(s => string.Equals(s.Trim().Trim('"'), file.Name, StringComparison.OrdinalIgnoreCase)))
                                    {
                                        continue;
                                    }
                                    tocText.RemoveAt(i);
                                    break;
                                }
                                // The file is rewritten in full even when no line was removed.
                                // ReadAllLines dropped the line terminators, and Join restores
                                // them only between lines.
                                string content = string.Join(System.Environment.NewLine, tocText.ToArray());
                                MemoryStream stream = new MemoryStream(Encoding.Default.GetBytes(content));
                                AtomicFileService.AtomicWriteEx(tmpPath, stream);
                                #endregion
                                // The tree node is removed only after the manifest write. If
                                // reading or writing throws, the node stays and the outer catch
                                // logs the error.
                                ti.OwnerTree.DeleteNode(ti);
                                // Extension.Equals is an ordinal, case-sensitive comparison, so
                                // ".MOD" does not trigger ClearDac.
                                if (file.FileInfo.Extension.Equals(".mod") || file.FileInfo.Extension.Equals(".plc") || file.FileInfo.Extension.Equals(".ncprog")
                                   || file.FileInfo.Extension.Equals(".ncprog"))
                                {
                                    TocHelper.ClearDac();
                                }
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
