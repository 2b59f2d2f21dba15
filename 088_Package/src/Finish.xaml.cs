using System.Text;
using System.Windows.Controls;
using System.Windows;

namespace Package
{
    /// <summary>
    /// Finish.xaml 的交互逻辑
    /// </summary>
    public partial class Finish : UserControl
    {
        public Finish()
        {
            this.DataContext = DiagnosisPackViewModel.Instance;
            InitializeComponent();
            Loaded += Finish_Loaded;
        }

        private void Finish_Loaded(object sender, RoutedEventArgs e)
        {
            // Only acts while the page is actually shown. Loaded alone does not guarantee that.
            if (!this.IsVisible)
            {
                return;
            }

            string error = "";
            var packageList = ProgressInfo.Instance.UnpackagedFiles;
            if (packageList.Count > 0)
            {
                // Skipped files are listed first and written to the log. The error list is
                // appended after them.
                error = error + ResourceService.GetString("NcConfig.Package.FollowingFileDidNotPackup") + '\n';
                foreach (var item in packageList)
                {
                    error += item + '\n';
                }
                ProgressInfo.WriteLog(error);
            }

            var errorList = ProgressInfo.Instance.ErrorInfo;
            if (errorList.Count > 0)
            {
                error += ResourceService.GetString("NcConfig.Package.FollowingProblemOccur");
                foreach (var item in errorList)
                {
                    error += item + '\n';
                }
            }

            // Focus goes to the open-folder option only when it is offered.
            if(this.cbkIsOpenDir.Visibility == Visibility.Visible)
            {
                this.cbkIsOpenDir.Focus();
            }
        }
    }
}
