/*
 * Shows the menu only when the selected project-browser node is a solution folder whose parent
 * node is exactly of type SolutionFolderNode.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Project;


namespace NcConfig.TocBackupRestore
{
    /// <summary>
    /// 菜单项可见性判定.
    /// </summary>
    public class TocBackupRestoreMenuEvaluator : IConditionEvaluator
    {
        /// <summary>
        /// 只有选中了一个位于解决方案文件夹下的解决方案文件夹才能出现菜单.
        /// </summary>
        public bool IsValid(object parameter, Condition condition)
        {
            var currentNode = ProjectBrowserPad.Instance.ProjectBrowserControl.SelectedNode as SolutionFolderNode;
            if (currentNode == null)
            {
                return false;
            }

            // Compares exact types, so a parent of a derived node type also hides the menu.
            if (currentNode.Parent == null || currentNode.Parent.GetType() != typeof (SolutionFolderNode))
            {
                return false;
            }

            return true;
        }
    }
}
