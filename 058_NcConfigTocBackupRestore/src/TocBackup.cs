using System.Linq;
using System.Windows;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Project;


namespace NcConfig.TocBackupRestore
{
    /// <summary>
    /// 备份
    /// </summary>
    public class TocBackup : AbstractMenuCommand
    {
        /// <summary>
        /// 菜单点击执行函数
        /// </summary>
        public override void Run()
        {
            // This relies on the menu condition having required a selected SolutionFolderNode.
            SolutionFolderNode projectFolderNode = ProjectBrowserPad.Instance.ProjectBrowserControl.SelectedNode as SolutionFolderNode;
            // The source path is the directory of the folder's first file item; for a folder
            // without one there is no source path and the command does nothing.
            ISolutionFileItem firstFileItem = projectFolderNode.Folder.Items.OfType<ISolutionFileItem>().FirstOrDefault();
            if (firstFileItem == null)
            {
                return;
            }
            string sourcePath = System.IO.Path.GetDirectoryName(firstFileItem.FileName);
            string projectName = projectFolderNode.Folder.Name;
            TocBackupWizardWindow wizard = new TocBackupWizardWindow(sourcePath, projectName)
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen
            };
            // This blocks until the wizard window closes.
            wizard.ShowDialog();
        }
    }
}
