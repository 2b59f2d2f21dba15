/*
 * Code-behind for the page where the problem is described; it binds to the shared wizard view
 * model and focuses the question box when loaded. The tool file can be chosen in the AIO explorer
 * when IsAIO is set, or in a standard open-file dialog otherwise. Either way the chosen path is
 * written to PackageInfo.ToolPath. A routed command can focus any named text box.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Package
{
    /// <summary>
    /// QuestionDes.xaml 的交互逻辑
    /// </summary>
    public partial class QuestionDes : UserControl
    {
        DiagnosisPackViewModel viewModel = DiagnosisPackViewModel.Instance;

        public QuestionDes()
        {
            // Set before InitializeComponent so bindings resolve against the view model as the
            // controls are created.
            DataContext = viewModel;

            InitializeComponent();

            Loaded += new RoutedEventHandler(QuestionDes_Loaded);
        }

        void QuestionDes_Loaded(object sender, RoutedEventArgs e)
        {
            tbQuestion.Focus();
        }

        void BrowseTool(object sender, RoutedEventArgs e)
        {
            if (DiagnosisPackViewModel.Instance.IsAIO)
            {
                AIOFileExplorer fileExplorer = new AIOFileExplorer();
                fileExplorer.SelectedType = FileType.File;
                if (fileExplorer.ShowDialog() == true)
                {
                    viewModel.PackageInfo.ToolPath = fileExplorer.SelectedPath;
                }
            }
            else
            {
                string selectedPath;
                // ToolPath is left unchanged when the dialog is cancelled.
                if ( BrowseFile(out selectedPath ))
                {
                    viewModel.PackageInfo.ToolPath = selectedPath;
                }
            }
        }
        private bool BrowseFile(out string selectedPath)
        {
            selectedPath = string.Empty;

            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK )
            {
                selectedPath = openFileDialog.FileName;
                return true;
            }
            return false;
        }


        /// <summary>
        /// The command parameter names the text box; a missing name, or one that is not a TextBox,
        /// is ignored.
        /// </summary>
        public void SetControlFocus(object sender, ExecutedRoutedEventArgs e)
        {
            if (e != null)
            {
                string controlName = e.Parameter as string;
                if (controlName != null)
                {
                    TextBox c = FindName(controlName) as TextBox;
                    if (c != null)
                    {
                        c.Focus();
                    }
                }
            }
        }
    }
}
