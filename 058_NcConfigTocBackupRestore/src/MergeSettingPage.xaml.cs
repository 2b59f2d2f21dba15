/*
 * Wizard page choosing how restored files are merged. With the automatic merge, Next is on and
 * leads to AutoMergePage. With the manual merge, Next stays off until WinMerge has run and closed,
 * and then leads to RestoreFinishPage.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;

namespace NcConfig.TocBackupRestore
{
    /// <summary>
    /// 合并设置页面：自动合并（覆盖/清理）或用WinMerge手动合并
    /// </summary>
    public partial class MergeSettingPage : WizardPage
    {
        public RestoreViewModel ViewModel;

        public MergeSettingPage(string nextPageName) : base(nextPageName)
        {
            ViewModel = RestoreViewModel.Instance;
            this.DataContext = ViewModel;
            InitializeComponent();
        }

        public override void Enter()
        {
            base.Enter();
            TocBackupRestoreWizard.Instance.FinishButtonEnabled = false;
            // Next starts enabled only for the automatic merge. The manual merge waits for
            // OpenMergeTool to turn it on.
            TocBackupRestoreWizard.Instance.NextPageEnabled = ViewModel.AutoMerge;
        }

        public override bool TryLeave()
        {
            return ViewModel.CheckMergeSetting();
        }

        /// <summary>
        /// 手动合并已在WinMerge中完成，直接到完成页面
        /// </summary>
        public override void ExecuteNextPageCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Sets the target page name: CustomMerge skips the automatic merge page.
            NextPageName = ViewModel.CustomMerge ? "RestoreFinishPage" : "AutoMergePage";
        }

        /// <summary>
        /// 用WinMerge比较解压目录和目标目录，关闭后可继续
        /// </summary>
        private void OpenMergeTool(object sender, RoutedEventArgs e)
        {
            var model = ViewModel.Model;
            // WinMerge's /r compares the two directories recursively, and the quotes keep paths
            // with spaces whole. WaitForExit blocks the UI thread until WinMerge closes.
            using (var process = Process.Start(model.WinMergeFullPath, "/r \"" + model.SourceDirectory + "\" \"" + model.TargetDirectory + "\""))
            {
                process.WaitForExit();
            }
            // Next becomes available only after the merge tool has closed.
            TocBackupRestoreWizard.Instance.NextPageEnabled = true;
        }
    }
}
