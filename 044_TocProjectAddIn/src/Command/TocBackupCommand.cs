/*
 * Opens the backup wizard as a centered modal window for the TOC directory behind a tree node,
 * passing its full folder path and TOC name. Nodes whose data object is not a TocDirectory are
 * ignored, and any exception is only logged to the build message view.
 */
using NcConfig.Controls.Tree;
using NcConfig.ConfigHelper.Toc;
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using ICSharpCode.SharpDevelop;

namespace Toc.Project.AddIn.Command
{
	/// <summary>
	/// 备份目录命令
	/// </summary>
	public class TocBackupCommand : System.Windows.Input.ICommand
	{
		public event EventHandler CanExecuteChanged;
		public bool CanExecute(object parameter)
		{
			return true;
		}

		public void Execute(object parameter)
		{
			try
			{
				TreeItem node = parameter as TreeItem;
				if (node != null)
				{
					TocDirectory directory = node.DataObject as TocDirectory;
					if (directory != null)
					{
						NcConfig.TocBackupRestore.TocBackupWizardWindow backupWindow = new NcConfig.TocBackupRestore.TocBackupWizardWindow(directory.DirectoryInfo.FullName, directory.TocName);
						backupWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
						backupWindow.ShowDialog();
					}
				}
			}
			catch (Exception ex)
			{
				TaskService.BuildMessageViewCategory.AppendLine(ex.Message + "\r\n" + ex.StackTrace);
			}
		}
	}
}
