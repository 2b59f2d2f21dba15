/*
 * Menu command that starts a backup of the TOC folder selected in the project browser. The TOC's
 * directory comes from the first item in the folder, and its name from the folder's own name. It
 * then opens the backup wizard as a modal, borderless, fixed-size window centred on screen.
 */
using System.Windows;

using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Project;
using ICSharpCode.SharpDevelop.Gui;
using System.IO;
using System.Linq;
using ConfigHelper;

namespace NcConfig.TocBackupRestore
{
    public class TocBackup : AbstractMenuCommand
    {
        public override void Run()
        {
            SolutionFolderNode selectedFolderNode = ProjectBrowserPad.Instance.ProjectBrowserControl.SelectedNode as SolutionFolderNode;
            // The TOC directory is taken from the first item of the folder, cast to
            // ISolutionFileItem.
            var item = selectedFolderNode.Folder.Items.FirstOrDefault() as ISolutionFileItem;
            string tocDir = Path.GetDirectoryName(item.FileName);
            string tocName = selectedFolderNode.Folder.Name;
            new TocBackupWizardWindow(tocDir,tocName) { WindowStartupLocation = WindowStartupLocation.CenterScreen, WindowStyle = WindowStyle.None, ResizeMode = System.Windows.ResizeMode.NoResize }.ShowDialog();
        }
    }
}
