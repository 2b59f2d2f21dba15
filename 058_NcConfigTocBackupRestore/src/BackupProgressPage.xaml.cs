/*
 * Wizard page that starts the backup as soon as it is entered and shows its progress by binding to
 * the shared BackupViewModel. It disables every wizard button for the run, and the background task
 * leaves the page by jumping to the finish or failed page.
 */
using System.Windows;
using System.Windows.Media.Animation;


namespace NcConfig.TocBackupRestore
{
    /// <summary>
    /// 进度页面
    /// </summary>
    public partial class BackupProgressPage : WizardPage
    {
        /// <summary>
        /// viewModel绑定
        /// </summary>
        public BackupViewModel ViewModel;
        /// <summary>
        /// Leaves NextPageName as the base page sets it; the backup window uses the other
        /// constructor, which names the page the run jumps to on success.
        /// </summary>
        public BackupProgressPage() 
        {
            ViewModel = BackupViewModel.Instance;
            DataContext = ViewModel;
#pragma warning disable CC0022 // Should dispose object
            InitializeComponent();
#pragma warning restore CC0022 // Should dispose object
        }
        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="nextPageName">下一个页面名称</param>
        public BackupProgressPage(string nextPageName)
        {
            this.NextPageName = nextPageName;
            ViewModel = BackupViewModel.Instance;
            this.DataContext = ViewModel;
#pragma warning disable CC0022 // Should dispose object
            InitializeComponent();
#pragma warning restore CC0022 // Should dispose object
        }

        /// <summary>
        /// 进入此页面调用
        /// </summary>
        public override void Enter()
        {
            // All four buttons stay disabled while the archive is written, and nothing in this
            // page re-enables them.
            TocBackupRestoreWizard.Instance.LastPageEnabled = false;
            TocBackupRestoreWizard.Instance.NextPageEnabled = false;
            TocBackupRestoreWizard.Instance.FinishButtonEnabled = false;
            TocBackupRestoreWizard.Instance.CancelButtonEnabled = false;
            // Returns at once; the work runs on a thread-pool thread, which later changes the
            // page.
            this.ViewModel.BackupTocFilesAsyn();
        }
    }
}
