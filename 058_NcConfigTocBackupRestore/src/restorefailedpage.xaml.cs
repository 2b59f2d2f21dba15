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
		/// Back, Next and Finish are disabled; the Cancel button's state is left as the previous
		/// page set it.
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
