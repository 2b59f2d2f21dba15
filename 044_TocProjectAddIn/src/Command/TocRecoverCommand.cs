/*
 * Opens the restore wizard for the TOC directory behind a tree node, reading backups from a folder
 * with the same name under TocService.OEMDir. When the wizard closes, tocs.lua is refreshed and
 * the solution reloaded. Exceptions are only logged to the build message view.
 */
using NcConfig.Controls.Tree;
using NcConfig.ConfigHelper.Toc;
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Toc.Project.AddIn.ViewModel;
using NcConfig;
using ICSharpCode.SharpDevelop;

namespace Toc.Project.AddIn.Command
{
	/// <summary>
	/// 恢复目录命令
	/// </summary>
	public class TocRecoverCommand : System.Windows.Input.ICommand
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
						var backupPath = Path.Combine(TocService.OEMDir, directory.FolderName);
						NcConfig.TocBackupRestore.TocRestoreWizardWindow restoreWindow = new NcConfig.TocBackupRestore.TocRestoreWizardWindow(backupPath, directory.TocName);
						restoreWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
						// The handler is subscribed before ShowDialog, so the refresh runs when
						// the modal window closes, whatever the wizard's outcome.
						restoreWindow.Closed += (o, e) =>
						{
							TocService.Instance.RefreshTocsLuaFile();
							var solutionService = SD.GetService<ISolutionService>();
							solutionService.RefreshSolution();
						};
						restoreWindow.ShowDialog();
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
