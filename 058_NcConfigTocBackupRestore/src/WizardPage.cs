/*
 * Base of the backup/restore wizard pages. Pages share the button flags of
 * TocBackupRestoreWizard.Instance: Enter turns all four on, a derived page's Enter then turns off
 * what it needs, and the CanExecute handlers report these flags to the window's commands. When
 * TryLeave returns false, the wizard stays on the page. The Execute handlers do nothing unless a
 * page overrides them.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace NcConfig.TocBackupRestore
{
    /// <summary>
    /// 向导页面基类：TocBackupRestoreWizard 按名称切换页面，并把窗口按钮的命令交给当前页面
    /// </summary>
    public class WizardPage : UserControl
    {
        public WizardPage()
        {
        }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="nextPageName">下一个页面名称</param>
        public WizardPage(string nextPageName)
        {
            NextPageName = nextPageName;
        }

        /// <summary>
        /// 前进按钮跳转的页面名称
        /// </summary>
        public string NextPageName { get; set; }

        /// <summary>
        /// 进入页面：按钮恢复可用（页面随后按需关闭），焦点给前进按钮
        /// </summary>
        public virtual void Enter()
        {
            // Derived pages call base.Enter first and disable buttons afterwards. Calling it last
            // would enable them all again.
            var wizard = TocBackupRestoreWizard.Instance;
            wizard.LastPageEnabled = true;
            wizard.NextPageEnabled = true;
            wizard.FinishButtonEnabled = true;
            wizard.CancelButtonEnabled = true;
            // Without a window controller, the flags are still set, but focus and command state
            // are not refreshed.
            if (wizard.WizardWindowController != null)
            {
                RefreshButtons(wizard.WizardWindowController);
            }
        }

        /// <summary>
        /// Pages are entered from the backup/restore tasks too: focus and command state belong to the UI thread.
        /// </summary>
        private void RefreshButtons(IWizardWindowController controller)
        {
            // BeginInvoke queues the work on the page's dispatcher, so it runs after the derived
            // Enter has finished changing flags. InvalidateRequerySuggested then makes WPF query
            // CanExecute again, so the buttons match the new flags.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                controller.SetFocusTo("NextPage");
                CommandManager.InvalidateRequerySuggested();
            }));
        }

        /// <summary>
        /// 离开页面
        /// </summary>
        public virtual void Leave()
        {
        }

        /// <summary>
        /// 尝试离开页面，返回false时留在本页
        /// </summary>
        public virtual bool TryLeave()
        {
            // By default every page may leave. Pages that check input override this method.
            Leave();
            return true;
        }

        public virtual void ExecuteLastPageCommand(object sender, ExecutedRoutedEventArgs e)
        {
        }

        public virtual void CanExecuteLastPageCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = TocBackupRestoreWizard.Instance.LastPageEnabled;
        }

        public virtual void ExecuteNextPageCommand(object sender, ExecutedRoutedEventArgs e)
        {
        }

        public virtual void CanExecuteNextPageCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            // Next also needs a target page name, so a page built with a null or empty name never
            // enables Next.
            e.CanExecute = TocBackupRestoreWizard.Instance.NextPageEnabled && !string.IsNullOrEmpty(NextPageName);
        }

        public virtual void ExecuteFinishCommand(object sender, ExecutedRoutedEventArgs e)
        {
        }

        public virtual void CanExecuteFinishCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            // The page's Finish state comes only from the shared flag, so a page turns Finish off
            // by clearing it after base.Enter.
            e.CanExecute = TocBackupRestoreWizard.Instance.FinishButtonEnabled;
        }

        public virtual void ExecuteCancelCommand(object sender, ExecutedRoutedEventArgs e)
        {
        }

        /// <summary>
        /// Reports CancelButtonEnabled to the cancel command.
        /// </summary>
        public virtual void CanExecuteCancleCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = TocBackupRestoreWizard.Instance.CancelButtonEnabled;
        }
    }
}
