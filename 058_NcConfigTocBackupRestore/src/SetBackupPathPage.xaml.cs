/*
 * Wizard page where the user picks where the backup zip is written. On entry it proposes a folder
 * and a file name stamped with the current time, then clears any earlier validation message.
 * Leaving the page requires the view model's path check to pass and the target folder to exist or
 * be creatable. The page and the view model share state, since both read and write the
 * BackupViewModel singleton.
 */
using System.IO;
using System.Windows;
using System;
using ICSharpCode.Core;

namespace NcConfig.TocBackupRestore
{
    /// <summary>
    /// SetBackupDirPage.xaml 的交互逻辑
    /// </summary>
    public partial class SetBackupPathPage : WizardPage
    {
        public BackupViewModel ViewModel;
        public SetBackupPathPage():base()
        {
            ViewModel = BackupViewModel.Instance;
            this.DataContext = ViewModel;
            InitializeComponent();
        }

        /// <summary>
        /// NextPageName is set here so the wizard knows which page follows this one.
        /// </summary>
        public SetBackupPathPage(string nextPageName) : base()
        {
            this.NextPageName = nextPageName;
            ViewModel = BackupViewModel.Instance;
            this.DataContext = ViewModel;
            InitializeComponent();
        }

        /// <summary>
        /// When a D: drive exists, the model's default backup folder is proposed; otherwise the
        /// root of C: is used. The name is TocName, the date as yyyy-MM-dd, then hour, minute and
        /// second, each padded to two digits. For example, 9:05:03 ends the name with
        /// -09-05-03.zip.
        /// </summary>
        public override void Enter()
        {
            base.Enter();
            TocBackupRestoreWizard.Instance.FinishButtonEnabled = false;
            if (Directory.Exists(@"D:\"))
            {
                ViewModel.BackupDirectory = ViewModel.Model.DefaultBackupDirectory;
            }
            else
            {
                ViewModel.BackupDirectory = @"C:\";
            }
            DateTime now = DateTime.Now;
            ViewModel.BackupFileName = ViewModel.Model.TocName + "-" + now.ToString("yyyy-MM-dd") + "-" + String.Format("{0:D2}", now.Hour) + "-" + String.Format("{0:D2}", now.Minute) + "-" + String.Format("{0:D2}", now.Second) + ".zip";
            ViewModel.BackupFileFullName = System.IO.Path.Combine(ViewModel.BackupDirectory, ViewModel.BackupFileName);
            ViewModel.BackupFileFullNameErrorMessage = "";
        }

        /// <summary>
        /// Returns false to keep the user on this page. This happens when the path check fails or
        /// when a missing folder cannot be created, in which case a localized message is shown.
        /// </summary>
        public override bool TryLeave()
        {
            if (!ViewModel.CheckBackupFileFullName())
                return false;
            if (!Directory.Exists(ViewModel.BackupDirectory))
            {
                try
                {
                    Directory.CreateDirectory(ViewModel.BackupDirectory);
                }
                catch
                {
                    MessageBox.Show(ResourceService.GetString("NcConfig.TocBR.FailedToCreateDirectory"));
                    return false;
                }
                return true;
            }
            return true;
        }
    }
}
