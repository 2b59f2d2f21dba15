/*
 * Main wizard window that binds to the shared packing view model and steers the wizard through its
 * events. Page changes switch the finish button's label between a begin text, while a pre-packing
 * page is current, and a finish text. Finish on a pre-packing page jumps to the packing page
 * instead of closing; Finish on the finish page closes the window. Next validates the tool inputs
 * on the question page and the view model on the info page. Closing asks before abandoning a
 * running pack, then cleans temporary files and closes the packing log.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Package.Wizard;
using System.ComponentModel;
using System.Management;
using System.Windows.Input;

namespace Package
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        DiagnosisPackViewModel viewModel;

        /// <summary>
        /// Set to true only when the constructor catches an exception, after the warning box has
        /// been shown.
        /// </summary>
        public bool InitFailed { get; set; }

        /// <summary>
        /// Pages shown before packing starts; while one of these is current, the Finish button
        /// means "begin packing" rather than "close".
        /// </summary>
        List<string> BeforeInstallPages { get; } = new List<string>
        {
            "packInfoPage",
            "quePage",
            "uerInfoPage"
        };

        public MainWindow()
        {
            try
            {
                this.viewModel = DiagnosisPackViewModel.Instance;
                this.DataContext = viewModel;
                InitializeComponent();
                Loaded += MainWindow_Loaded;
                Closing += MainWindow_Closing;
                Wizard.Wizard.Instance.Finish += Wizard_Finish;
                Wizard.Wizard.Instance.PageChanged += Wizard_PageChanged;
            }
            catch (Exception ex)
            {
                // Any setup failure, including one in InitializeComponent, is reported here
                // instead of propagating out of the constructor.
                System.Windows.MessageBox.Show(ResourceService.GetString("NcConfig.Package.ToolInitializeError") + ex.Message, ResourceService.GetString("NcConfig.Warning"));
                InitFailed = true;
            }
        }

        /// <summary>
        /// Name of the wizard's current page, compared against page names such as "quePage" and
        /// "finishPage".
        /// </summary>
        string CurrentPageName
        {
            get
            {
                return Wizard.Wizard.Instance.CurrentPage.Name;
            }
        }

        /// <summary>
        /// Relabels the finish button on every page change so it reads as a begin action before
        /// packing and as a finish action afterwards.
        /// </summary>
        void Wizard_PageChanged(object sender, RoutedEventArgs e)
        {
            if (this.BeforeInstallPages.Contains(CurrentPageName))
            {
                DiagnosisPackViewModel.Instance.FinishContent = ResourceService.GetString("NcConfig.Package.Begin");
            }
            else
            {
                DiagnosisPackViewModel.Instance.FinishContent = ResourceService.GetString("NcConfig.Finish_F");
            }
        }

        private void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            // While packing runs, the user must confirm; answering No sets e.Cancel and the window
            // stays open with packing untouched.
            if (viewModel.IsPacking)
            {
                var result = System.Windows.MessageBox.Show(ResourceService.GetString("NcConfig.Package.CloseResultInIncomplete")
                    , ResourceService.GetString("NcConfig.Warning"), MessageBoxButton.YesNo);
                if (result == MessageBoxResult.No)
                {
                    e.Cancel = true;
                    return;
                }

                // On Yes, packing is cancelled before temp files are cleared and the log stream is
                // closed.
                viewModel.Cancel();
                viewModel.TryClearTemp();
                ProgressInfo.CloseLogStream();
            }
            else
            {
                // The output directory is opened only when packing completed and the user asked
                // for it to be opened.
                if(viewModel.IsFinished && viewModel.IsOpenTargetDir)
                {
                    viewModel.OpenBagDirectory();
                }
                viewModel.TryClearTemp();
                ProgressInfo.CloseLogStream();
            }
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Package info is reset each time the window loads, so every session starts from the
            // default inputs.
            viewModel.PackageInfo.Reset();
        }

        /// <summary>
        /// Setting e.Cancel keeps the wizard on the current page; returning without it lets
        /// navigation continue.
        /// </summary>
        private void Wizard_Next(object sender, Wizard.Wizard.CancelRoutedEventArgs e)
        {
            if (Wizard.Wizard.Instance.CurrentPage.Name == "quePage")
            {
                var packageinfo = this.viewModel.PackageInfo;
                string msg;
                if (!packageinfo.CheckToolPath(out msg))
                {
                    System.Windows.MessageBox.Show(msg, ResourceService.GetString("NcConfig.Warning"));
                    e.Cancel = true;
                    return;
                }

                // A failed size check with an empty message means the tool is too large; the user
                // chooses whether to still pack it, and navigation proceeds either way. A
                // non-empty message is a real error and blocks the move.
                if(!packageinfo.CheckToolSize(out msg))
                {
                    if(string.IsNullOrWhiteSpace(msg))
                    {
                        var result = System.Windows.MessageBox.Show(ResourceService.GetString("NcConfig.Package.ToolPathFileTooLargeStillPackupThisFile"), ResourceService.GetString("NcConfig.Warning"), MessageBoxButton.YesNo);
                        if(result == MessageBoxResult.Yes)
                        {
                            packageinfo.IsPackTool = true;
                        }
                        else
                        {
                            packageinfo.IsPackTool = false;
                            // Declining also clears the tool path, so the oversized file is
                            // dropped from the package.
                            packageinfo.ToolPath = "";
                        }
                        return;
                    }
                    System.Windows.MessageBox.Show(msg, ResourceService.GetString("NcConfig.Warning"));
                    e.Cancel = true;
                }
            }

            if (Wizard.Wizard.Instance.CurrentPage.Name == "packInfoPage")
            {
                string msg;
                if (!this.viewModel.CanExecute(out msg))
                {
                    System.Windows.MessageBox.Show(msg, ResourceService.GetString("NcConfig.Warning"));
                    e.Cancel = true;
                    return;
                }
                // The view model is reset only after validation passes, just before leaving the
                // info page.
                this.viewModel.Reset();
            }
        }

        /// <summary>
        /// On a pre-packing page, Finish switches to the packing page and stops the button from
        /// closing the window; if no "packingPage" exists nothing changes. On "finishPage"
        /// (case-insensitive) Finish is allowed to close the window.
        /// </summary>
        void Wizard_Finish(object sender, RoutedEventArgs e)
        {
            if (this.BeforeInstallPages.Contains(CurrentPageName))
            {
                var packingPage = Wizard.Wizard.Instance.GetWizardPage("packingPage");
                if (packingPage != null)
                {
                    Wizard.Wizard.Instance.CurrentPage = packingPage;
                    Wizard.Wizard.Instance.FinishButtonClosesWindow = false;
                }
            }
            else if (CurrentPageName.Equals("finishPage", StringComparison.OrdinalIgnoreCase))
            {
                Wizard.Wizard.Instance.FinishButtonClosesWindow = true;
            }
        }

        private void Wizard_KeyDown(object sender, KeyEventArgs e)
        {
            // Tab is swallowed, so keyboard focus cannot be moved with Tab while this handler is
            // attached.
            if (e.Key == Key.Tab)
            {
                e.Handled = true;
                return;
            }
        }
    }
}
