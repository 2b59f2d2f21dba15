/*
 * Drives a two-mode backup and restore wizard. Radio-style flags select WizardType, which also
 * picks the finish-page title. Finish runs the matching view model, stores a success or error
 * message in ResultInfo and advances the wizard. Both view models are created lazily and kept, so
 * their state survives switching modes.
 */
using System;
using System.Windows;
using GalaSoft.MvvmLight;
using ICSharpCode.Core;
using NcConfig.Controls;
using NcConfig.Controls.Wizard;
using NcConfig.Model;
using System.IO;

namespace NcConfig.ViewModel
{
    public class WizardViewModel : ObservableObject
    {
        private WizardType wizardType = WizardType.Backup;
        private string resultInfo = string.Empty;
        private BackupViewModel backupViewModel;
        private RecoveryViewModel recoveryViewModel;

        /// <summary>
        /// Package extension, used as the default extension of the recovery file dialog.
        /// </summary>
        internal const string PKGEXT = ".userpkg";

        /// <summary>
        /// Bound together with IsCheckRecovery; setting either one to false selects the other mode.
        /// </summary>
        public bool IsCheckBackup
        {
            get => WizardType == WizardType.Backup;
            set
            {
                if (value)
                    WizardType = WizardType.Backup;
                else
                    WizardType = WizardType.Recovery;

                // Raised even when WizardType did not change, so both bound controls
                // resynchronize.
                RaisePropertyChanged(() => IsCheckBackup);
                RaisePropertyChanged(() => IsCheckRecovery);
            }
        }

        public bool IsCheckRecovery
        {
            get => WizardType == WizardType.Recovery;
            set
            {
                if (value)
                    WizardType = WizardType.Recovery;
                else
                    WizardType = WizardType.Backup;
            }
        }

        public BackupViewModel BackupViewModel
        {
            get { return backupViewModel ?? (backupViewModel = new BackupViewModel()); }
        }

        public RecoveryViewModel RecoveryViewModel
        {
            get { return recoveryViewModel ?? (recoveryViewModel = new RecoveryViewModel()); }
        }

        /// <summary>
        /// Re-announces the flags and the finish title, because their getters derive from this
        /// value.
        /// </summary>
        public WizardType WizardType
        {
            get => wizardType;
            set
            {
                if (wizardType == value) return;

                wizardType = value;

                RaisePropertyChanged(() => WizardType);
                RaisePropertyChanged(() => IsCheckBackup);
                RaisePropertyChanged(() => IsCheckRecovery);

                RaisePropertyChanged(() => FinishPageTitle);
            }
        }

        /// <summary>
        /// Depends on the wizard's current page, so it has to be re-raised after navigation, as
        /// Finish does.
        /// </summary>
        public string CancelButtonContent
        {
            get
            {
                if (Wizard.Instance.CurrentPage != null && Wizard.Instance.CurrentPage.Content is FinishPage)
                    return ResourceService.GetString("NcConfig.Close");
                else
                    return ResourceService.GetString("NcConfig.Cancel");
            }
        }
        public string FinishPageTitle
        {
            get
            {
                if (WizardType == WizardType.Backup)
                    return ResourceService.GetString("NcConfig.DataBR.BackupFinish");
                else if (WizardType == WizardType.Recovery)
                    return ResourceService.GetString("NcConfig.DataBR.RestoreFinish");
                else
                    return string.Empty;
            }
        }

        public string ResultInfo
        {
            get => resultInfo;
            set
            {
                if (resultInfo == value) return;

                resultInfo = value;

                RaisePropertyChanged(() => ResultInfo);
            }
        }

        public WizardViewModel()
        {
        }

        /// <summary>
        /// Early returns (backup Run returning false, no package selected, recovery Run returning
        /// false) leave the wizard on its page. Exceptions are written into ResultInfo, and the
        /// wizard still advances.
        /// </summary>
        public void Finish()
        {
            if (WizardType == WizardType.Backup)
            {
                try
                {
                    var result = BackupViewModel.Run();
                    if (result == false) return;
                    // Combines SavePath and FileName into the full path reported in the message.
                    var fileName = Path.GetFullPath(Path.Combine(BackupViewModel.SavePath, BackupViewModel.FileName));
                    ResultInfo = string.Format(ResourceService.GetString("NcConfig.DataBR.DataBackupToFileComplete"), fileName);
                }
                catch (Exception ex)
                {
                    ResultInfo = ResourceService.GetString("NcConfig.DataBR.FailedToBackupData");
                    ResultInfo += "\r\n" + ex.Message;
                }
            }
            else if (WizardType == WizardType.Recovery)
            {
                // Stops here unless a package was extracted successfully.
                if (!RecoveryViewModel.CanRun())
                {
                    MessageBox.Show(ResourceService.GetString("NcConfig.DataBR.PleaseSelectFileToRestore"), ConfigManager.ProcessName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }

                try
                {
                    var result = RecoveryViewModel.Run();
                    if (result == false) return;

                    // Distinguishes a restore that copied files from one that copied none.
                    if (RecoveryViewModel.IsRecovery)
                    {
                        ResultInfo = ResourceService.GetString("NcConfig.DataBR.DataRestoreComplete");
                    }
                    else
                    {
                        ResultInfo = ResourceService.GetString("NcConfig.DataBR.NoDataRestored");
                    }
                    // Reached only after a restore that did not throw.
                    new ClearDacFilesCommand().Run();
                }
                catch (Exception ex)
                {
                    ResultInfo = ResourceService.GetString("NcConfig.DataBR.FailedToRestore");
                    ResultInfo += "\r\n" + ex.Message;
                }
            }

            // Advances to the next page, after which CancelButtonContent is re-announced because
            // the page type decides its text.
            Wizard.Instance.ExecuteSelectNextPage(null, null);

            RaisePropertyChanged(() => CancelButtonContent);
        }
    }
}
