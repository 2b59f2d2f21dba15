/*
 * The menu condition for deleting a TOC directory. In OEM work mode, Boot, Default and OEMModify
 * directories are refused. Other types, non-directory nodes and all directories outside OEM mode
 * pass.
 */
using ICSharpCode.Core;
using NcConfig.Controls.Tree;
using NcConfig.ConfigHelper.Toc;
using Toc.Project.AddIn.ViewModel;

namespace Toc.Project.AddIn.Evaluator
{
	/// <summary>
	/// 删除目录自己菜单显示条件的判断
	/// </summary>
	public class DeleteTocMenuItemEvaluator : IConditionEvaluator
	{
		public bool IsValid(object parameter, Condition condition)
		{
			bool result = true;

			TreeItem node = parameter as TreeItem;
			if (node != null)
			{
				TocDirectory directory = node.DataObject as TocDirectory;
				if (directory != null)
				{
					//OEM模式下这些类型的Toc目录不能删除
					if (directory.TocType == TocType.Boot || directory.TocType == TocType.Default || directory.TocType == TocType.OEMModify)
					{
						if (TocService.Instance.IsOEMWorkMode)
						{
							result = false;
						}
					}
				}
			}

			return result;
		}
	}
}
