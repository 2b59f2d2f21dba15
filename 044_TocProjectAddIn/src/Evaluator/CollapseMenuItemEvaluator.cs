/*
 * A menu condition that is true only for a TreeItem that is currently expanded, so the collapse
 * entry applies only where collapsing has an effect.
 */
using ICSharpCode.Core;
using NcConfig.Controls.Tree;
using Toc.Project.AddIn.Library;
using Toc.Project.AddIn.ViewModel;

namespace Toc.Project.AddIn.Evaluator
{
	/// <summary>
	/// 收起菜单展开的判断
	/// </summary>
	public class CollapseMenuItemEvaluator : IConditionEvaluator
	{
		public bool IsValid(object parameter, Condition condition)
		{
			bool result = false;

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
	}
}
