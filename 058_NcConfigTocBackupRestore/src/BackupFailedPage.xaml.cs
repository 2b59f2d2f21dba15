/*
 * Final page of the backup wizard, shown when a backup fails. It binds to the shared
 * BackupViewModel instance. On entry it turns off the wizard's Back, Next and Finish buttons and
 * leaves the Cancel button's state unchanged.
 */
using ICSharpCode.Core;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;

namespace NcConfig.TocBackupRestore
{
    /// <summary>
    /// BackupFailedPage.xaml 的交互逻辑
    /// </summary>
    public partial class BackupFailedPage : WizardPage
    {
        private BackupViewModel viewModel = BackupViewModel.Instance;
        public BackupFailedPage()
        {
            this.DataContext = BackupViewModel.Instance;
            InitializeComponent();
        }

        public override void Enter()
        {
            base.Enter();
            TocBackupRestoreWizard.Instance.LastPageEnabled = false;
            TocBackupRestoreWizard.Instance.NextPageEnabled = false;
            TocBackupRestoreWizard.Instance.FinishButtonEnabled = false;
        }
    }
}
