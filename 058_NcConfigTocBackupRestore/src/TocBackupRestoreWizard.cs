/*
 * Holds the wizard's named pages, the current page and a stack of page names left earlier, and
 * turns the four routed button commands into navigation. The host window binds each command to the
 * Execute/CanExecute pairs here. Each Execute handler first lets the current page, if any, handle
 * the event, then navigates or closes the window. TryJumpWizardPage lets the current page refuse
 * to leave, while JumpWizardPage leaves unconditionally; both push the left page unless told not
 * to, and Back pops it. Pages and the backup view model reach the wizard through Instance, set by
 * the newest constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using GalaSoft.MvvmLight;

namespace NcConfig.TocBackupRestore
{
    /// <summary>
    /// WIZARD主窗体控制，控制Wizard前进、后退、结束操作
    /// </summary>
    public class TocBackupRestoreWizard : ViewModelBase
    {
        /// <summary>
        /// Wizard界面控制接口对象
        /// </summary>
        public IWizardWindowController WizardWindowController { get; set; }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="controller">窗口控制器</param>
        public TocBackupRestoreWizard(IWizardWindowController controller = null)
        {
            // Pages constructed after this wizard find it through Instance, so the window creates
            // the wizard before its pages.
            instance = this;
            WizardWindowController = controller;
            Initialize();

            //初始化后退按钮
            LastPageCommand = new RoutedCommand();

            //初始化前进按钮
            NextPageCommand = new RoutedCommand();

            //初始化完成按钮
            FinishCommand = new RoutedCommand();

            //初始化取消按钮
            CancelCommand = new RoutedCommand();
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~TocBackupRestoreWizard()
        {
        }

        /// <summary>
        /// 单例.
        /// </summary>
        public static TocBackupRestoreWizard Instance
        {
            // Created without a window controller when no wizard was constructed first.
            get { return instance ?? (instance = new TocBackupRestoreWizard()); }
        }

        /// <summary>
        /// Wizard界面中页面集合
        /// </summary>
        private readonly Dictionary<string, WizardPage> wizardPages = new Dictionary<string, WizardPage>();

        /// <summary>
        /// 记录访问过的页面名称
        /// </summary>
        private readonly Stack<string> visitedWizardPages = new Stack<string>();

        /// <summary>
        /// 后退按钮定义
        /// </summary>
        public RoutedCommand LastPageCommand { get; }

        /// <summary>
        /// 前进按钮定义
        /// </summary>
        public RoutedCommand NextPageCommand { get; }

        /// <summary>
        /// 完成按钮定义
        /// </summary>
        public RoutedCommand FinishCommand { get; }

        /// <summary>
        /// 取消按钮定义
        /// </summary>
        public RoutedCommand CancelCommand { get; }

        /// <summary>
        /// Wizard主窗体的初始化操作
        /// </summary>
        public void Initialize()
        {
            // Clears pages, current page and history. currentPageName and the button flags keep
            // their values, and the field write raises no change notification.
            wizardPages.Clear();
            currentPage = null;
            this.visitedWizardPages.Clear();
        }

        /// <summary>
        /// 后退按钮是否能按
        /// </summary>
        public bool LastPageEnabled
        {
            get { return this.lastPageEnabled; }
            set
            {
                this.lastPageEnabled = value;
                // Notifies so the bound Back button updates; the same pattern holds for the three
                // flags below.
                this.RaisePropertyChanged(() => LastPageEnabled);
            }
        }

        /// <summary>
        /// 前进按钮是否可以按
        /// </summary>
        public bool NextPageEnabled
        {
            get { return this.nextPageEnabled; }
            set
            {
                this.nextPageEnabled = value;
                this.RaisePropertyChanged(() => NextPageEnabled);
            }
        }

        /// <summary>
        /// 完成按钮是否可以按
        /// </summary>
        public bool FinishButtonEnabled
        {
            get { return this.finishButtonEnabled; }
            set
            {
                this.finishButtonEnabled = value;
                this.RaisePropertyChanged(() => FinishButtonEnabled);
            }
        }

        /// <summary>
        /// 取消按钮是否能按
        /// </summary>
        public bool CancelButtonEnabled
        {
            get { return this.cancelButtonEnabled; }
            set
            {
                this.cancelButtonEnabled = value;
                this.RaisePropertyChanged(() => CancelButtonEnabled);
            }
        }

        /// <summary>
        /// 后退按钮对应响应函数
        /// </summary>
        /// <param name="sender">触发事件的控件</param>
        /// <param name="e">事件参数</param>
        public void ExecuteLastPageCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // With no current page, Back does nothing.
            if (CurrentPage == null)
                return;

            // The page handler runs before the pop. Peek throws on an empty stack, so Back must
            // stay blocked while the history is empty.
            CurrentPage.ExecuteLastPageCommand(sender, e);
            //获取后退的目标页面，跳转成功后出栈
            string targetPageName = visitedWizardPages.Peek();

            //跳转到目标页面
            if (TryJumpWizardPage(targetPageName, false))
                visitedWizardPages.Pop();
        }

        /// <summary>
        /// 后退按钮是否可以响应判定函数
        /// </summary>
        /// <param name="sender">触发事件的控件</param>
        /// <param name="e">事件参数</param>
        public void CanExecuteLastPageCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            // The page's verdict is taken first; an empty history then overrides it to false.
            CurrentPage?.CanExecuteLastPageCommand(sender, e);

            //如果没有访问过页面，则不能后退
            if (visitedWizardPages.Count == 0)
                e.CanExecute = false;
        }

        /// <summary>
        /// 前进按钮对应响应函数
        /// </summary>
        /// <param name="sender">触发事件的控件</param>
        /// <param name="e">事件参数</param>
        public void ExecuteNextPageCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (CurrentPage == null)
                return;

            // The page handler runs before NextPageName is read, so it can change the target. A
            // refused or unknown jump keeps the current page.
            CurrentPage.ExecuteNextPageCommand(sender, e);
            //获取前进的目标页面
            string targetPageName = CurrentPage.NextPageName;

            //跳转到目标页面
            TryJumpWizardPage(targetPageName);
        }

        /// <summary>
        /// 前进按钮是否可以响应判定函数
        /// </summary>
        /// <param name="sender">触发事件的控件</param>
        /// <param name="e">事件参数</param>
        public void CanExecuteNextPageCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            CurrentPage?.CanExecuteNextPageCommand(sender, e);
        }

        /// <summary>
        /// 完成按钮对应响应函数
        /// </summary>
        /// <param name="sender">触发事件的控件</param>
        /// <param name="e">事件参数</param>
        public void ExecuteFinishCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // The window closes whatever the page handler did; this needs a non-null
            // WizardWindowController.
            CurrentPage?.ExecuteFinishCommand(sender, e);
            //关闭窗口
            WizardWindowController.CloseWindow();
        }

        /// <summary>
        /// 完成按钮是否可以响应判定函数
        /// </summary>
        /// <param name="sender">触发事件的控件</param>
        /// <param name="e">事件参数</param>
        public void CanExecuteFinishCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            CurrentPage?.CanExecuteFinishCommand(sender, e);
        }

        /// <summary>
        /// 取消按钮对应响应函数
        /// </summary>
        /// <param name="sender">触发事件的控件</param>
        /// <param name="e">事件参数</param>
        public void ExecuteCancelCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Cancel also closes unconditionally after the page has handled the event.
            CurrentPage?.ExecuteCancelCommand(sender, e);

            //关闭窗口
            WizardWindowController.CloseWindow();
        }

        /// <summary>
        /// 取消按钮是否可以响应判定函数
        /// </summary>
        /// <param name="sender">触发事件的控件</param>
        /// <param name="e">事件参数</param>
        public void CanExecuteCancelCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            CurrentPage?.CanExecuteCancleCommand(sender, e);
        }

        /// <summary>
        /// Public field behind CurrentPage; writing it directly, as Initialize does, raises no
        /// PropertyChanged.
        /// </summary>
        public WizardPage currentPage;

        /// <summary>
        /// 当前页面对象
        /// </summary>
        public WizardPage CurrentPage
        {
            get { return currentPage; }
            set
            {
                currentPage = value;
                this.RaisePropertyChanged(() => CurrentPage);
            }
        }

        private string currentPageName;

        /// <summary>
        /// 当前页面名称
        /// </summary>
        public string CurrentPageName
        {
            get { return currentPageName; }
            set
            {
                currentPageName = value;
                // The indexer throws KeyNotFoundException for unknown names, so callers check
                // wizardPages first. CurrentPage is notified before CurrentPageName.
                CurrentPage = wizardPages[value];
                this.RaisePropertyChanged(() => CurrentPageName);
            }
        }

        /// <summary>
        /// 按钮控制变量
        /// </summary>
        private bool lastPageEnabled = true;

        /// <summary>
        /// 按钮控制变量
        /// </summary>
        private bool nextPageEnabled = true;

        /// <summary>
        /// 按钮控制变量
        /// </summary>
        private bool finishButtonEnabled = true;

        /// <summary>
        /// 按钮控制变量
        /// </summary>
        private bool cancelButtonEnabled = true;

        /// <summary>
        /// 添加页面对象
        /// </summary>
        /// <param name="wizardPageName">页面名称</param>
        /// <param name="wizardPage">页面对象</param>
        public void AddWizardPage(string wizardPageName, WizardPage wizardPage)
        {
            // Names must be unique; a second page under the same name throws.
            if (wizardPages.ContainsKey(wizardPageName))
            {
                throw new Exception("The WizardPage named " + wizardPageName + "already exists");
            }

            wizardPages.Add(wizardPageName, wizardPage);
        }

        /// <summary>
        /// 设置开始页面
        /// </summary>
        /// <param name="wizardPageName">开始页面的名称</param>
        /// <returns>返回是否能设置成功</returns>
        public bool SetStartPage(string wizardPageName)
        {
            // The start page is entered without Leave or a history push, so Back is disabled
            // there.
            if (!wizardPages.ContainsKey(wizardPageName))
                return false;

            CurrentPageName = wizardPageName;
            CurrentPage.Enter();
            return true;
        }

        /// <summary>
        /// 尝试跳转页面
        /// </summary>
        /// <param name="targetPageName">目标页面名称</param>
        /// <param name="needRecord">是否需要记录</param>
        /// <returns>跳转是否成功</returns>
        public bool TryJumpWizardPage(string targetPageName, bool needRecord = true)
        {
            //目标页面存在 当前页面存在
            if (!wizardPages.ContainsKey(targetPageName) || CurrentPage == null)
                return false;

            //尝试离开当前页面
            if (!CurrentPage.TryLeave())
                return false;

            //根据needRecord决定是否记录离开的页面
            if (needRecord)
                visitedWizardPages.Push(CurrentPageName);

            // The name switch, and with it the page switch, comes after the push, so history holds
            // the page that was left; Enter runs on the new page.
            CurrentPageName = targetPageName;
            CurrentPage.Enter();
            return true;
        }

        /// <summary>
        /// 强制跳转页面
        /// </summary>
        /// <param name="targetPageName">目标页面名称</param>
        /// <param name="needRecord">是否需要记录</param>
        public void JumpWizardPage(string targetPageName, bool needRecord = true)
        {
            //目标页面不存在的话，什么都不做
            if (!wizardPages.ContainsKey(targetPageName))
            {
                // An unknown target is ignored silently, and no error reaches the caller.
                return;
            }

            //离开当前页面
            CurrentPage.Leave();

            //根据needRecord决定是否记录离开的页面
            if (needRecord)
                visitedWizardPages.Push(CurrentPageName);

            // Leave was called without a veto, so this jump always happens; it needs a current
            // page, which SetStartPage provides.
            CurrentPageName = targetPageName;
            CurrentPage.Enter();
        }

        /// <summary>
        /// 窗口对象
        /// </summary>
        private static TocBackupRestoreWizard instance;
    }
}
