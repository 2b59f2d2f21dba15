/*
 * Two WPF commands act on a configuration-tree item whose DataObject is a FileInfo. One opens the
 * file in the SharpDevelop editor, and the other opens Windows Explorer with the file selected.
 * CanExecute returns true for both in every case. Both quietly do nothing when the parameter is
 * not such a tree item or holds no FileInfo, for example a node whose DataObject is a
 * DirectoryInfo.
 */
using ICSharpCode.SharpDevelop;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace UI.AddIn.Command
{
    public class OpenFileCommand : ICommand
    {
        #region ICommand
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }
        public void Execute(object parameter)
        {
            var treeItem = parameter as NcConfig.Controls.Tree.TreeItem;
            if (treeItem != null)
            {
                var file = treeItem.DataObject as FileInfo;
                if (file != null)
                {
                    FileService.OpenFile(file.FullName);
                }
            }
        }
        #endregion
    }
    public class OpenInExplorerCommand : ICommand
    {
        #region ICommand
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }
        public void Execute(object parameter)
        {
            var treeItem = parameter as NcConfig.Controls.Tree.TreeItem;
            if (treeItem != null)
            {
                var file = treeItem.DataObject as FileInfo;
                if (file != null)
                {
                    Process process = new Process();
                    process.StartInfo.FileName = "explorer";
                    var param = file.FullName;
                    // Explorer's /select switch opens the containing folder with the file
                    // highlighted. The quotes keep a path with spaces as one argument, e.g.
                    // /select,"C:\UI\main form.xml".
                    process.StartInfo.Arguments = "/select,\"" + param + "\"";
                    process.Start();
                }
            }
        }
        #endregion
    }
}
