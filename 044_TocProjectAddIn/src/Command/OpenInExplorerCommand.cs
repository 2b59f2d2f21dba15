/*
 * For a tree node holding a TocFile, asks ExplorerService to show the file selected in the system
 * file explorer; other parameters do nothing.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;
using ICSharpCode.SharpDevelop;
using NcConfig.ConfigHelper.Toc;
using NcConfig.Controls.Tree;
using NcTools.ExternalLibrary;

namespace Toc.Project.AddIn.Command
{
    public class OpenInExplorerCommand : ICommand
    {
        #region ICommand 成员
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
                // Unlike the other commands here, there is no try/catch, so any exception from the
                // explorer call reaches the caller.
                TreeItem ti = parameter as TreeItem;
                if (ti != null)
                {
                    var tocFile = ti.DataObject as TocFile;
                    if (tocFile != null)
                    {
                        Process pro = new Process();
                        pro.StartInfo.FileName = "explorer";
                        ExplorerService.SelectInFileExplore(tocFile.FullName);
                    }
                }
        }
        #endregion
    }
}
