using System.Windows;
using System.Windows.Controls;

namespace NcConfig.TocBackupRestore
{
	public partial class RestoreFailedPage : WizardPage
	{
		public RestoreFailedPage()
		{
			this.DataContext = RestoreViewModel.Instance;
			InitializeComponent();
		}

		public RestoreFailedPage(string nextPageName)
		{
			this.NextPageName = nextPageName;
			this.DataContext = RestoreViewModel.Instance;
			InitializeComponent();
		}

		private RestoreViewModel viewModel = RestoreViewModel.Instance;

		/// <summary>
		/// Back, Next and Finish are disabled; Cancel stays enabled from base.Enter, so the wizard
		/// can still be left.
		/// </summary>
		public override void Enter()
		{
			base.Enter();
			TocBackupRestoreWizard.Instance.LastPageEnabled = false;
			TocBackupRestoreWizard.Instance.NextPageEnabled = false;
			TocBackupRestoreWizard.Instance.FinishButtonEnabled = false;
		}
	}
}
