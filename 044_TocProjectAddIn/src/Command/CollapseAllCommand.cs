/*
 * A WPF command that is always executable and tells the shared tree view model to collapse every
 * tree node; the parameter is ignored.
 */
using System;
using System.Windows.Input;
using Toc.Project.AddIn.ViewModel;

namespace Toc.Project.AddIn.Command
{
	/// <summary>
	/// 折叠全部节点命令
	/// </summary>
	public class CollapseAllCommand : System.Windows.Input.ICommand
	{
		public event EventHandler CanExecuteChanged;
		public bool CanExecute(object parameter)
		{
			return true;
		}

		public void Execute(object parameter)
		{
			ProjectTreeViewModel.Instance.DoCollapseAllTreeNode();
		}
	}
}
