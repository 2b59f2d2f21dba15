/*
 * Wizard page that, on entry, disables navigation and resets the shared view model's messages and
 * progress. It then runs a thread-pool task that extracts the chosen backup into the model's temp
 * directory and checks it for the TOC file. A found TOC moves the wizard to MergeSettingPage. A
 * missing one keeps this page with an error and Back and Cancel enabled again. Any exception leads
 * to RestoreFailedPage.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.IO;
using ICSharpCode.Core;
using NcConfig.ConfigHelper;
using GalaSoft.MvvmLight;
using System.Threading.Tasks;

namespace NcConfig.TocBackupRestore
{
	public partial class DecompressPage : WizardPage
	{
		public RestoreViewModel ViewModel;

		public DecompressPage()
		{
			ViewModel = RestoreViewModel.Instance;
			this.DataContext = ViewModel;
			InitializeComponent();
		}
		public DecompressPage(string nextPageName)
		{
			this.NextPageName = nextPageName;
			ViewModel = RestoreViewModel.Instance;
			this.DataContext = ViewModel;
			InitializeComponent();
		}

		public override void Enter()
		{
			TocBackupRestoreWizard.Instance.LastPageEnabled = false;
			TocBackupRestoreWizard.Instance.NextPageEnabled = false;
			TocBackupRestoreWizard.Instance.FinishButtonEnabled = false;
			TocBackupRestoreWizard.Instance.CancelButtonEnabled = false;
			ViewModel.StateMessage = "";
			ViewModel.FailedMessage = "";
			ViewModel.ProgressValue = 0;

			Task.Run(() =>
			{
				try
				{
					// Later steps read SourceDirectory, so pointing it at the temp folder makes
					// the TOC check and the merge use the extracted files.
					ViewModel.Model.SourceDirectory = ViewModel.Model.TempDirectory;
					if (Directory.Exists(ViewModel.Model.SourceDirectory))
					{
						// The recursive delete clears files from an earlier extraction so they
						// cannot pass as part of this backup.
						Directory.Delete(ViewModel.Model.SourceDirectory, true);
					}
					Directory.CreateDirectory(ViewModel.Model.SourceDirectory);

					ViewModel.Decompress(ViewModel.Model.BackupFileFullName, ViewModel.Model.SourceDirectory);
					ViewModel.StateMessage = ResourceService.GetString("NcConfig.TocBR.CheckingWhetherExistTocFile");
					bool isContainToc = ViewModel.ContainValidTocFile();
					ViewModel.StateMessage = "";

					// Staying on this page lets the user go back and pick another file.
					if (!isContainToc)
					{
						ViewModel.StateMessage = "";
						ViewModel.FailedMessage = string.Format(ResourceService.GetString("NcConfig.TocBR.PackageNotExistTocFile"), ViewModel.Model.TocName);
						TocBackupRestoreWizard.Instance.LastPageEnabled = true;
						TocBackupRestoreWizard.Instance.CancelButtonEnabled = true;
					}
					else
					{
						ViewModel.StateMessage = ResourceService.GetString("NcConfig.TocBR.CheckCompleted");
						ViewModel.ProgressValue = 100;
						TocBackupRestoreWizard.Instance.TryJumpWizardPage("MergeSettingPage", false);
					}
				}
				catch (Exception e)
				{
					ViewModel.FailedMessage = ResourceService.GetString("NcConfig.TocBR.FailedToDecompress") + e.Message;
					TocBackupRestoreWizard.Instance.JumpWizardPage("RestoreFailedPage", true);
				}
			});
		}
	}
}
