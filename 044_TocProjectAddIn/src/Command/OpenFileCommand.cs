/*
 * Opens the file behind a tree node through FileService when the node's data object is a TocFile;
 * any other parameter, including a directory node, does nothing.
 */
using ICSharpCode.SharpDevelop;
using NcConfig.Controls.Tree;
using NcConfig.ConfigHelper.Toc;
using System;
using System.Windows.Input;

namespace Toc.Project.AddIn.Command
{
	/// <summary>
	/// 打开文件命令
	/// </summary>
	public class OpenFileCommand : System.Windows.Input.ICommand
	{
		public event EventHandler CanExecuteChanged;
		public bool CanExecute(object parameter)
		{
			return true;
		}

		public void Execute(object parameter)
		{
			TreeItem node = parameter as TreeItem;
			if (node != null)
			{
				TocFile file = node.DataObject as TocFile;
				if (file != null)
				{
					FileService.OpenFile(file.FullName);
				}
			}
		}
	}
}
