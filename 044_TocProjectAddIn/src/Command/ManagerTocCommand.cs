/*
 * Opens the TOC manager window as a modal dialog owned by the main window, but only for the tree
 * node whose ID is "tocs". Exceptions are logged to the build message view. A message box appears
 * only if the view model also flags an error in the tocs Lua file.
 */
using NcConfig.Controls.Tree;
using System;
using System.Windows;
using System.Windows.Input;
using Toc.Project.AddIn.ManagerToc;
using Toc.Project.AddIn.ViewModel;
using Toc.Project.AddIn.Library;
using ICSharpCode.SharpDevelop;

namespace Toc.Project.AddIn.Command
{
	/// <summary>
	/// 管理Toc命令
	/// </summary>
	public class ManagerTocCommand : System.Windows.Input.ICommand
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
				if (node != null && node.ID == "tocs")
				{
					var tocManagerWindow = new TocManagerWindow();
					tocManagerWindow.Owner = Application.Current.MainWindow;
					tocManagerWindow.ShowDialog();
				}
			}
			catch (Exception ex)
			{
				TaskService.BuildMessageViewCategory.AppendLine(ex.Message + "\r\n" + ex.StackTrace);
				if (ProjectTreeViewModel.Instance.TocsLuaFileHasError)
				{
					NcMessageBox.Show("NcConfig.Tocs.TocsLuaFileError", MessageBoxImage.Asterisk, MessageBoxButton.OK);
				}
			}
		}
	}
}
