using System.IO;
using System.Linq;
using System.Windows;

using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Project;

namespace NcConfig.TocBackupRestore
{
    public class TocRestore : AbstractMenuCommand
    {
        /// <summary>
        /// The selected node must be a solution folder; one without a file does nothing. The
        /// restore target is the directory of its first file.
        /// </summary>
        public override void Run()
        {
            SolutionFolderNode selectedFolderNode = ProjectBrowserPad.Instance.ProjectBrowserControl.SelectedNode as SolutionFolderNode;
            var item = selectedFolderNode.Folder.Items.OfType<ISolutionFileItem>().FirstOrDefault();
            if (item == null)
            {
                return;
            }
            string targetDirectory = Path.GetDirectoryName(item.FileName);
            string tocName = selectedFolderNode.Folder.Name;
            new TocRestoreWizardWindow(targetDirectory, tocName) { WindowStartupLocation = WindowStartupLocation.CenterScreen }.ShowDialog();
        }
    }
}
