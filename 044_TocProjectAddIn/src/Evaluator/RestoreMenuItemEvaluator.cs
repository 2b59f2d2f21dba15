/*
 * The menu condition for restoring: true when the node is an OEMModify TOC directory or a file
 * inside one. Outside OEM work mode, a false result sets the Condition object's action to Exclude.
 */
using ICSharpCode.Core;
using NcConfig.Controls.Tree;
using NcConfig.ConfigHelper.Toc;
using Toc.Project.AddIn.ViewModel;

namespace Toc.Project.AddIn.Evaluator
{
	/// <summary>
	/// 恢复菜单项显示条件的判断
	/// </summary>
	public class RestoreMenuItemEvaluator : IConditionEvaluator
	{
		public bool IsValid(object parameter, Condition condition)
		{
			bool result = false;
			TocDirectory directory = null;

			TreeItem node = parameter as TreeItem;
			if (node != null)
			{
				//文件夹恢复
				if (node.DataObject is TocDirectory)
				{
					directory = node.DataObject as TocDirectory;
				}
				//文件夹中文件恢复
				else if (node.DataObject is TocFile)
				{
					directory = (node.DataObject as TocFile).TocDirectory;
				}
			}

			if (directory != null && directory.TocType == TocType.OEMModify)
			{
				result = true;
			}

			if (!result && !TocService.Instance.IsOEMWorkMode)
			{
				condition.Action = ConditionFailedAction.Exclude;
			}

			return result;
		}
	}
}
