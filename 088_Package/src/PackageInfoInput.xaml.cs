/*
 * Input page for the package source and target paths, bound to the shared view model. On AIO, the
 * source is picked with AIOFileExplorer and the target is set automatically without any dialog;
 * otherwise both paths come from a folder browser dialog. The chosen paths are written back into
 * PackageInfo only when a dialog is confirmed, or unconditionally for the AIO target.
 */
using System.Windows.Controls;
using System.Windows;
using System.IO;

namespace Package
{
    /// <summary>
    /// PackageInfoInput.xaml 的交互逻辑
    /// </summary>
    public partial class PackageInfoInput : UserControl
    {
        private DiagnosisPackViewModel viewModel = DiagnosisPackViewModel.Instance;
        public PackageInfoInput()
        {
            this.DataContext = viewModel;
            InitializeComponent();
            Loaded += PackageInfoInput_Loaded;
        }

        private void PackageInfoInput_Loaded(object sender, RoutedEventArgs e)
        {
            // The source path box receives focus as soon as the page loads.
            this.tbSourcePath.Focus();
        }

        void BrowseSourcePath(object sender, RoutedEventArgs e)
        {
            if(DiagnosisPackViewModel.Instance.IsAIO)
            {
                AIOFileExplorer explorer = new AIOFileExplorer();
                explorer.SelectedPath = this.tbSourcePath.Text;
                // The source path changes only when the explorer returns true; cancelling keeps
                // the old value.
                if(explorer.ShowDialog() == true)
                {
                    this.viewModel.PackageInfo.SourcePath = explorer.SelectedPath;
                }
            }
            else
            {
                string selectedPath = this.viewModel.PackageInfo.SourcePath;
                if (BrowseFolder(ref selectedPath))
                {
                    this.viewModel.PackageInfo.SourcePath = selectedPath;
                }
            }
        }

        void BrowseTargetPath(object sender, RoutedEventArgs e)
        {
            string selectedPath = this.viewModel.PackageInfo.TargetPath;
            if(DiagnosisPackViewModel.Instance.IsAIO)
            {
                // The target is computed rather than browsed: the drive returned by
                // DiskHelper.GetNextHardDiskDriver for the current target is combined with
                // DefaultBagPath and normalized by GetFullPath. For a drive named "D:\" and a bag
                // path "Bag", the result would be "D:\Bag".
                selectedPath = Path.Combine(DiskHelper.GetNextHardDiskDriver(selectedPath).Name, PackageInfo.Instance.DefaultBagPath);
                selectedPath = Path.GetFullPath(selectedPath);
                this.viewModel.PackageInfo.TargetPath = selectedPath;
            }
            else
            {
                if (BrowseFolder(ref selectedPath))
                {
                    this.viewModel.PackageInfo.TargetPath = selectedPath;
                }
            }
        }

        /// <summary>
        /// Opens a WinForms folder dialog preset to the given path, shown through
        /// FolderBrowserLauncher with no owner. The ref argument is replaced and true returned only
        /// on OK; any other result leaves it unchanged and returns false.
        /// </summary>
        private bool BrowseFolder(ref string selectedPath)
        {
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            dialog.SelectedPath = selectedPath;
            if (FolderBrowserLauncher.ShowFolderBrowser(dialog, null) == System.Windows.Forms.DialogResult.OK)
            {
                selectedPath = dialog.SelectedPath;
                return true;
            }
            return false;
        }
    }
}
