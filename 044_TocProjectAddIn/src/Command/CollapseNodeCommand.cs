/*
 * A WPF command that collapses the tree node passed as its parameter; it can run only when that
 * parameter is a TreeItem that is currently expanded, the same test CollapseMenuItemEvaluator
 * uses.
 */
using NcConfig.Controls.Tree;
using System;
using System.Windows.Input;
using Toc.Project.AddIn.ViewModel;

namespace Toc.Project.AddIn.Command
{
	/// <summary>
	/// 折叠节点命令
	/// </summary>
	public class CollapseNodeCommand : System.Windows.Input.ICommand
	{
		public event EventHandler CanExecuteChanged;
		public bool CanExecute(object parameter)
		{
			bool result = false;

			// A null or non-TreeItem parameter yields false, which disables the command.
			TreeItem node = parameter as TreeItem;
			if (node != null)
			{
				if (node.IsExpanded)
				{
					result = true;
				}
			}

			return result;
		}

		public void Execute(object parameter)
		{
			TreeItem node = parameter as TreeItem;
			if (node != null)
			{
				ProjectTreeViewModel.Instance.DoCollapseNode(node, false);
			}
		}
	}
}
