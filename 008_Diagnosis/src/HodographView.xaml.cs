/*
 * Lets the user pick a displacement data file, hands it to a HodographViewModel for parsing, and
 * can open the view model's file path in Notepad.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.Framework;
using WinForm = System.Windows.Forms;

namespace Diagnosis
{
    /// <summary>
    /// HodographView.xaml 的交互逻辑
    /// </summary>
    public partial class HodographView : CustomControl
    {
        HodographViewModel viewModel;
        public HodographView()
        {
            InitializeComponent();
            viewModel = new HodographViewModel();
            this.DataContext = viewModel;
        }

        private void StepData_Click(object sender, RoutedEventArgs e)
        {
            // The dialog starts in the runtime's boot directory and allows only one file.
            WinForm.OpenFileDialog dialog = new WinForm.OpenFileDialog
            {
                InitialDirectory = Runtime.Instance.Setting.BootDir,
                Multiselect = false,
                RestoreDirectory = false,
                Filter = "位移数据文件(*.stp;)|*stp;"
            };

            if (dialog.ShowDialog() == WinForm.DialogResult.OK)
            {
                viewModel.StepFileName = dialog.FileName;
                viewModel.ParseStepData(dialog.FileName);
            }
        }

        private void StepFile_Click(object sender, RoutedEventArgs e)
        {
            // StepFilePath, not the StepFileName set on selection, is what gets opened; nothing
            // happens when it is blank or the file does not exist.
            if (string.IsNullOrWhiteSpace(this.viewModel.StepFilePath) || !File.Exists(this.viewModel.StepFilePath))
                return;

            System.Diagnostics.Process.Start("notepad.exe", this.viewModel.StepFilePath);
        }
    }
}
