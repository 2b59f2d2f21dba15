/*
 * The menu condition for deleting a file. It is false for a file in a Boot or Default TOC in OEM
 * work mode, and false for any .toc file in any mode. Every other node, including non-file nodes,
 * passes.
 */
using ICSharpCode.Core;
using NcConfig.Controls.Tree;
using NcConfig.ConfigHelper.Toc;
using Toc.Project.AddIn.ViewModel;
using Toc.Project.AddIn.Library;

namespace Toc.Project.AddIn.Evaluator
{
	/// <summary>
	/// 删除文件菜单显示条件的判断
	/// </summary>
	public class DeleteItemEvaluator : IConditionEvaluator
	{
		public bool IsValid(object parameter, Condition condition)
		{
			bool result = true;

			TreeItem node = parameter as TreeItem;
			if (node != null)
			{
				TocFile file = node.DataObject as TocFile;
				if (file != null)
				{
					//OEM模式下这些类型的Tocs不能删除文件
					if ((file.TocDirectory.TocType == TocType.Boot || file.TocDirectory.TocType == TocType.Default) && TocService.Instance.IsOEMWorkMode == true)
					{
						result = false;
					}
					else if (TocService.IsFileType(file.Name, ".toc")) //文件夹中的toc文件不能删除
					{
						result = false;
					}
				}
			}

			return result;
		}
	}
}
