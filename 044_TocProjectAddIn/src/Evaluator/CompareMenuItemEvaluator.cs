/*
 * The menu condition for comparing: true only when the node's TOC directory is OEMModify and a
 * default counterpart exists. For a directory node that counterpart is the folder
 * GetFileDefaultPath returns, and for a file node it is the file.
 */
using ICSharpCode.Core;
using NcConfig.Controls.Tree;
using NcConfig.ConfigHelper.Toc;
using System.IO;
using Toc.Project.AddIn.ViewModel;

namespace Toc.Project.AddIn.Evaluator
{
	/// <summary>
	/// 比较目录自己菜单显示条件的判断
	/// </summary>
	public class CompareMenuItemEvaluator : IConditionEvaluator
	{
		public bool IsValid(object parameter, Condition condition)
		{
			bool result = false;
			TocDirectory directory = null;
			bool defPathCheck = false;

			TreeItem node = parameter as TreeItem;
			if (node != null)
			{
				//文件夹比较
				if (node.DataObject is TocDirectory)
				{
					directory = node.DataObject as TocDirectory;
					if (Directory.Exists(TocService.Instance.GetFileDefaultPath(directory.Path)))
					{
						defPathCheck = true;
					}
				}
				//文件夹中文件的比较
				else
				{
					TocFile file = node.DataObject as TocFile;
					if (file != null)
					{
						directory = (node.DataObject as TocFile).TocDirectory;
						if (File.Exists(TocService.Instance.GetFileDefaultPath(file.FullName)))
						{
							defPathCheck = true;
						}
					}
				}
			}

			if (directory != null && directory.TocType == TocType.OEMModify && defPathCheck)
			{
				result = true;
			}

			// Outside OEM work mode, a false result sets the Condition object's action to Exclude.
			// Because the object itself changes, that action also stays for later evaluations.
			if (!result && !TocService.Instance.IsOEMWorkMode)
			{
				condition.Action = ConditionFailedAction.Exclude;
			}

			return result;
		}
	}
}
