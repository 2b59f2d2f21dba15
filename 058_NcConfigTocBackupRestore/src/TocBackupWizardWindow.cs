/*
 * Hosts the backup wizard in a WPF window that acts as the wizard's window controller. The
 * constructor resets the shared backup model and view model, creates the wizard with itself as
 * controller, and binds the wizard's four routed commands. It then merges an image dictionary and
 * registers the four backup pages, starting at the path page. Finish and Cancel close the window
 * through the controller interface.
 */
using System;
using System.Windows;
using System.Windows.Input;


namespace NcConfig.TocBackupRestore
{
    /// <summary>
    /// 备份窗口
    /// </summary>
    public partial class TocBackupWizardWindow : Window, IWizardWindowController
    {
        /// <summary>
        /// wizard控制
        /// </summary>
        private TocBackupRestoreWizard wizard;

        /// <summary>
        /// 实例
        /// </summary>
        public static TocBackupWizardWindow Instance
        {
            get { return instance ?? (instance = new TocBackupWizardWindow()); }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sourceDirectory">备份原目录</param>
        /// <param name="tocName">toc名称</param>
        public TocBackupWizardWindow(string sourceDirectory = null, string tocName = null)
        {
            // Every construction replaces the window Instance returns.
            instance = this;
            // Constructing both resets the shared singletons, since each constructor makes itself
            // the instance. The next line links them through Instance.
            BackupViewModel viewModel = new BackupViewModel();
            BackupModel model = new BackupModel();
            BackupViewModel.Instance.Model = BackupModel.Instance;

            // The window binds to the wizard, so the buttons' enabled flags and the current page
            // come from it.
            this.wizard = new TocBackupRestoreWizard(this);
            this.DataContext = this.wizard;

            //wizard绑定命令处理函数
            this.CommandBindings.Add(new CommandBinding(wizard.LastPageCommand, wizard.ExecuteLastPageCommand,
                wizard.CanExecuteLastPageCommand));
            // WPF consults each CanExecute handler to enable or disable the button bound to that
            // command.
            this.CommandBindings.Add(new CommandBinding(wizard.NextPageCommand, wizard.ExecuteNextPageCommand,
                wizard.CanExecuteNextPageCommand));
            this.CommandBindings.Add(new CommandBinding(wizard.FinishCommand, wizard.ExecuteFinishCommand,
                wizard.CanExecuteFinishCommand));
            this.CommandBindings.Add(new CommandBinding(wizard.CancelCommand, wizard.ExecuteCancelCommand,
                wizard.CanExecuteCancelCommand));
            // Merged before InitializeComponent, so the dictionary's resources are available when
            // the window's markup loads.
            LoadResource();
#pragma warning disable CC0022 // Should dispose object
            InitializeComponent();
#pragma warning restore CC0022 // Should dispose object
            //初始化界面向导
            InitializeWizard(sourceDirectory, tocName);
        }

        /// <summary>
        /// 加载界面资源
        /// </summary>
        private void LoadResource()
        {
            // Every new window adds another copy of this dictionary to the application resources.
            Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary()
            {
                Source = new Uri("/TocBackupRestore;component/Themes/Bravevia.Images.xaml", UriKind.RelativeOrAbsolute)
            });
        }

        /// <summary>
        /// wizard初始化
        /// </summary>
        private void InitializeWizard(string sourceDirectory, string tocName)
        {
            //初始化xx信息等
            BackupModel.Instance.SourceDirectory = sourceDirectory;
            // SearchTocFiles reads these two values. The path page leads to the progress page and
            // then the finish page; the failed page is reached only by the name jump in
            // BackupTocFilesAsyn.
            BackupModel.Instance.TocName = tocName;

            //选择备份资源目录
            wizard.AddWizardPage("SetBackupPathPage", new SetBackupPathPage("BackupProgressPage"));

            //备份进度页面
            wizard.AddWizardPage("BackupProgressPage", new BackupProgressPage("BackupFinishPage"));

            //备份结束页面
            wizard.AddWizardPage("BackupFinishPage", new BackupFinishPage());

            //备份失败页面
            wizard.AddWizardPage("BackupFailedPage", new BackupFailedPage());

            //设置初始跳转界面
            wizard.SetStartPage("SetBackupPathPage");
        }

        /// <summary>
        /// 使Wizard能够控制窗体关闭
        /// </summary>
        void IWizardWindowController.CloseWindow()
        {
            this.Close();
        }

        /// <summary>
        /// 使Wizard能够设置按钮焦点
        /// </summary>
        /// <param name="buttonName"></param>
        /// <returns></returns>
        bool IWizardWindowController.SetFocusTo(string buttonName)
        {
            // Only NextPage and Cancel are recognised; any other name returns false without moving
            // focus.
            if (buttonName == "NextPage")
            {
                return PART_NextButton.Focus();
            }
            else if (buttonName == "Cancel")
            {
                return PART_CancelButton.Focus();
            }

            return false;
        }

        /// <summary>
        /// Set by the constructor and read lazily by Instance.
        /// </summary>
        private static TocBackupWizardWindow instance;
    }
}
