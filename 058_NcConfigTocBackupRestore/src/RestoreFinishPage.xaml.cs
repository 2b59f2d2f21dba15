/*
 * Last wizard page: it turns off Back, Next and Cancel, leaving Finish on, and shows the copy
 * records one per line.
 */
namespace NcConfig.TocBackupRestore
{
    /// <summary>
    /// 恢复完成页面：显示操作记录
    /// </summary>
    public partial class RestoreFinishPage : WizardPage
    {
        public RestoreFinishPage()
        {
            this.DataContext = RestoreViewModel.Instance;
            InitializeComponent();
        }

        public override void Enter()
        {
            base.Enter();
            TocBackupRestoreWizard.Instance.LastPageEnabled = false;
            TocBackupRestoreWizard.Instance.NextPageEnabled = false;
            TocBackupRestoreWizard.Instance.CancelButtonEnabled = false;
            string records = string.Join(System.Environment.NewLine, RestoreViewModel.Instance.Model.CopyRecord);
            // The records are joined on the calling thread, and the text box is set through the
            // dispatcher, because Enter can be called from the backup/restore tasks.
            Dispatcher.BeginInvoke(new System.Action(() => RecordTextBox.Text = records));
        }
    }
}
