/*
 * Wizard page for choosing the backup file, bound to the shared RestoreViewModel. On entering, it
 * proposes a file found in the default backup directory. It lets the wizard leave only when
 * CheckBackupFileName passes.
 */
using System.IO;

namespace NcConfig.TocBackupRestore
{
    /// <summary>
    /// 选择备份文件页面
    /// </summary>
    public partial class ChoiceBackupFilePage : WizardPage
    {
        public RestoreViewModel ViewModel;

        public ChoiceBackupFilePage(string nextPageName) : base(nextPageName)
        {
            ViewModel = RestoreViewModel.Instance;
            this.DataContext = ViewModel;
            InitializeComponent();
        }

        /// <summary>
        /// 默认选中默认备份目录下该Toc的备份文件
        /// </summary>
        public override void Enter()
        {
            base.Enter();
            // Finish is turned off after base.Enter has enabled every button.
            TocBackupRestoreWizard.Instance.FinishButtonEnabled = false;
            // A name already chosen is kept and only checked again. A search runs only when no
            // name is set and the default directory exists.
            if (string.IsNullOrEmpty(ViewModel.BackupFileFullName) && Directory.Exists(ViewModel.Model.DefaultBackupDirectory))
            {
                ViewModel.BackupFileFullName = ViewModel.SearchBackupFile();
            }
            else
            {
                ViewModel.CheckBackupFileName();
            }
        }

        public override bool TryLeave()
        {
            return ViewModel.CheckBackupFileName();
        }
    }
}
