/*
 * Progress page that starts packing and routes the wizard once the work ends. When the page is
 * loaded and visible, it clears the progress message and hands RunWorkerCompleted to the view
 * model's Execute as the completion callback. On completion it marks the run finished, then either
 * cleans up after a cancel, shows the failure page for an error, or enables Finish and advances on
 * success.
 */
using System;
using System.Windows.Controls;
using Package.Wizard;
using System.Management;
using System.Windows;
using System.ComponentModel;

namespace Package
{
    /// <summary>
    /// PackingProgress.xaml 的交互逻辑
    /// </summary>
    public partial class PackingProgress : UserControl
    {
        DiagnosisPackViewModel viewModel = DiagnosisPackViewModel.Instance;
        public PackingProgress()
        {
            this.DataContext = DiagnosisPackViewModel.Instance;
            InitializeComponent();
            this.Loaded += PackingProgress_Loaded;
        }

        private void PackingProgress_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire while the page is hidden; packing starts only when the page is
            // actually visible.
            if(!this.IsVisible)
            {
                return;
            }

            this.txtMessage.Focus();
            // Clearing the message goes through the Message setter, so an empty line is also
            // written to the log if it is open.
            ProgressInfo.Instance.Message = "";
            viewModel.Execute(this.RunWorkerCompleted);
        }

        private void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs ex)
        {
            try
            {
                // Both flags are set first, so a later window close no longer treats packing as in
                // progress.
                viewModel.IsFinished = true;
                viewModel.IsPacking = false;
                // A cancelled run only clears temp files and closes the log; no page change
                // happens.
                if (DiagnosisPackViewModel.IsCancel)
                {
                    viewModel.TryClearTemp();
                    ProgressInfo.CloseLogStream();
                    return;
                }
                
                if (Package.Wizard.Wizard.Instance == null)
                {
                    return;
                }

                if(ex.Error != null)
                {
                    FaildPage(ex.Error);
                }
                else
                {
                    // On success, finishing is enabled on both the wizard and the current page
                    // before moving to the next page.
                    Package.Wizard.Wizard.Instance.CanFinish = true;
                    Package.Wizard.Wizard.Instance.CurrentPage.CanFinish = true;
                    Package.Wizard.Wizard.Instance.ExecuteSelectNextPage(null, null);
                }
            }
            catch (Exception e)
            {
                // Any exception while handling completion is shown to the user and written to the
                // log instead of propagating.
                var msg = ResourceService.GetString("NcConfig.Package.DiagnosisPackageMakeToolError") + MessageHelper.GetExceptionMessage(e);
                System.Windows.MessageBox.Show(msg, ResourceService.GetString("NcConfig.Warning"));
                ProgressInfo.WriteLog(msg);
            }
        }

        /// <summary>
        /// Logs the failure, places a Faild control showing the exception text into the "faild"
        /// page, makes it the current page's next page, relabels Cancel as Close and advances. If
        /// that page does not exist, only the log entry is made.
        /// </summary>
        void FaildPage(Exception ex)
        {
            if (Package.Wizard.Wizard.Instance == null)
            {
                return;
            }

            string exceptionMsg = MessageHelper.GetExceptionMessage(ex);
            ProgressInfo.WriteLog(ResourceService.GetString("NcConfig.Package.FailedToCreateDiagnosisPackage") + exceptionMsg);
            Faild faildPage = new Faild(exceptionMsg);
            var introduction = Package.Wizard.Wizard.Instance.GetWizardPage("faild");
            if (introduction != null)
            {
                introduction.Content = faildPage;
                Package.Wizard.Wizard.Instance.CurrentPage.NextPage = introduction;
                Package.Wizard.Wizard.Instance.CancelButtonContent = ResourceService.GetString("NcConfig.Package.Close");
                Package.Wizard.Wizard.Instance.ExecuteSelectNextPage(null, null);
            }
        }
    }
}
