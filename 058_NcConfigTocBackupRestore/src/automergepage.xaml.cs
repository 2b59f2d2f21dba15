/*
 * Wizard page bound to the shared RestoreViewModel; on entry it disables all four navigation
 * buttons and starts the background merge.
 */
using System.Windows;
using System.Windows.Controls;

namespace NcConfig.TocBackupRestore
{
	public partial class AutoMergePage : WizardPage
	{
		public RestoreViewModel ViewModel;

		public AutoMergePage()
		{
			ViewModel = RestoreViewModel.Instance;
			this.DataContext = ViewModel;
			InitializeComponent();
		}

		public AutoMergePage(string nextPageName)
		{
			this.NextPageName = nextPageName;
			ViewModel = RestoreViewModel.Instance;
			this.DataContext = ViewModel;
			InitializeComponent();
		}

		/// <summary>
		/// Buttons stay disabled here; only the page jump made by the merge task leaves this page.
		/// </summary>
		public override void Enter()
		{
			TocBackupRestoreWizard.Instance.LastPageEnabled = false;
			TocBackupRestoreWizard.Instance.NextPageEnabled = false;
			TocBackupRestoreWizard.Instance.FinishButtonEnabled = false;
			TocBackupRestoreWizard.Instance.CancelButtonEnabled = false;
			ViewModel.AutoMergeFileAsyn();
		}
	}
}
