/*
 * A menu condition matching RenameCommand's rules. A directory qualifies if it is OEMNew or OEM
 * work mode is off. A file qualifies if its TOC is OEMNew or OEMModify, or OEM mode is off, and it
 * is not a .toc file. Any other node gives false.
 */
using ICSharpCode.Core;
using NcConfig.Controls.Tree;
using NcConfig.ConfigHelper.Toc;
using Toc.Project.AddIn.ViewModel;

namespace Toc.Project.AddIn.Evaluator
{
	/// <summary>
	/// 重命名菜单显示条件的判断
	/// </summary>
	public class RenameItemEvaluator : IConditionEvaluator
	{
		public bool IsValid(object parameter, Condition condition)
		{
			bool result = false;
			TocDirectory directory = null;

			TreeItem node = parameter as TreeItem;
			if (node != null)
			{
				//文件夹重命名
				if (node.DataObject is TocDirectory)
				{
					directory = node.DataObject as TocDirectory;
					if((directory != null && directory.TocType == TocType.OEMNew) || TocService.Instance.IsOEMWorkMode == false)
					{
						//Toc管理者路径下的Toc文件夹可以重命名，非OEM模式下的工程可以重命名
						result = true;
					}
				}
				//文件夹中文件重命名
				else
				{
					TocFile file = node.DataObject as TocFile;
					if (file != null)
					{
						directory = (node.DataObject as TocFile).TocDirectory;
						if (directory != null)
						{
							if (directory.TocType == TocType.OEMNew || directory.TocType == TocType.OEMModify || TocService.Instance.IsOEMWorkMode == false)
							{
								// .toc files are excluded in every mode.
								if (!TocService.IsFileType(file.Name, ".toc")) //toc文件不能重命名
								{
									result = true;
								}
							}
						}
					}
				}
			}

			return result;
		}
	}
}
