/*
 * Displays log messages one at a time in a content control, pulling them from a LogBarManager that
 * is looked up by name through the framework's object lookup. OnInitialized registers the
 * configured ViewScopes with the manager and hooks Loaded and Unloaded. Loaded subscribes to the
 * application's MajorTimer and to the owning window's key and mouse events, and Unloaded undoes
 * both. On each tick the bar compares elapsed time with the shown item's scope times to keep the
 * item, switch to the manager's next item, or clear itself. Escape, other keys and mouse clicks
 * remove resident messages whose scope lists the matching clear flag.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Framework;
using Log = Bravevia.Phoenix.LogService.Log;
using Runtime = Bravevia.Phoenix.Framework.Runtime;
using Bravevia.Phoenix.UI.Interactions;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 信息栏
    /// </summary>
    public class LogBar : ContentControl
    {
        /// <summary>
        /// Set by the LogBarManager setter. While it is null the bar does nothing at
        /// initialization, on ticks or on input.
        /// </summary>
        private LogBarManager logBarManager;
        /// <summary>
        /// Captured in OnInitialized and restored whenever the shown item's scope has no brush of
        /// its own; the background is also restored when the item's text is blank.
        /// </summary>
        private Brush defaultForeground;
        private Brush defaultBackground;
        /// <summary>
        /// Turns tickCount times the timer Interval into seconds, treating Interval as
        /// milliseconds.
        /// </summary>
        private const double secondTransValue = 0.001;

        /// <summary>
        /// 当前日志类型
        /// </summary>
        public string CurrentLogType { get; private set; }

        /// <summary>
        /// 视图范围
        /// </summary>
        public List<ViewScope> ViewScopes { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public LogBar()
        {
            // Markup fills this list, and its scopes are handed to the manager only once, in
            // OnInitialized.
            this.ViewScopes = new List<ViewScope>();

            if (UIFrames.IsInDesignerMode) return;
        }

        private void LogBar_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Removing before adding keeps a single subscription when Loaded fires more than
                // once. If no Application exists, the catch only logs a warning.
                Runtime.Instance.Application.MajorTimer.Tick -= new EventHandler(DispatcherTimer_Tick);
                Runtime.Instance.Application.MajorTimer.Tick += new EventHandler(DispatcherTimer_Tick);
            }
            catch
            {
                Log.Warning("LogBar订阅定时器出错,原因可能是没有创建Application.");
            }

            // Hooks the window's key and mouse handlers once; this is skipped while the control is
            // not inside a Window.
            SetCancelKey();
        }

        private void LogBar_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Runtime.Instance.Application.MajorTimer.Tick -= new EventHandler(DispatcherTimer_Tick);
            }
            catch
            {
                // Without a created Application there is no timer subscription to remove.
            }
            RemoveCancelKey();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            System.Diagnostics.Trace.WriteLine("[UI] LogBar init begin ...");

            base.OnInitialized(e);

            if (UIFrames.IsInDesignerMode) return;

            // Properties set in markup, including LogBarManager, are applied before OnInitialized.
            // The manager must therefore be resolved by now, or the bar stays inert: no scopes, no
            // timer and no input hooks.
            if (logBarManager == null) return;

            // Starts the manager's log subscription and background preload; later calls return at
            // once.
            logBarManager.Initialize();
            defaultForeground = this.Foreground;
            defaultBackground = this.Background;
            foreach (var item in this.ViewScopes)
            {
                // A clear mode only takes effect for resident scopes (DefaultTime -1). On any
                // other scope it is only warned about, because resident clearing never looks at
                // those items.
                if (item.ClearModeList.Count != 0 && item.DefaultTime != -1)
                {
                    Log.Warning(string.Format("{0}非常驻日志，清除方式配置无效！", item.Flag));
                }

                // A resident scope with no clear mode gets Default, so Escape, which clears
                // Default and Input, can still remove it.
                if (item.DefaultTime == -1 && item.ClearModeList.Count == 0)
                {
                    item.ClearMode = ClearFlag.Default.ToString();
                }
                logBarManager.AddScopeItem(item);

            }

            Loaded += new RoutedEventHandler(LogBar_Loaded);
            Unloaded += new RoutedEventHandler(LogBar_Unloaded);

            System.Diagnostics.Trace.WriteLine("[UI] LogBar init end");
        }

        /// <summary>
        /// Gets the current view item.
        /// </summary>
        /// <value>The current view item.</value>
        private ViewItem CurrentViewItem
        {
            get { return currentViewItem; }
            set
            {
                currentViewItem = value;

                // Every assignment repaints the bar: the text goes through
                // UnitService.MetricToSLU_Msg, and CurrentLogType follows the item's Flag.
                this.Content = Bravevia.Phoenix.Framework.UnitService.MetricToSLU_Msg(currentViewItem.Item.Text);

                CurrentLogType = currentViewItem.Item.Flag;

                // 有优先级顺序。有内容时用范围背景 否则使用默认背景
                if (currentViewItem.ViewScope.Background != null && !string.IsNullOrWhiteSpace(currentViewItem.Item.Text))
                {
                    this.Background = currentViewItem.ViewScope.Background;
                }
                else
                {
                    this.Background = defaultBackground;
                }

                // Unlike the background, the foreground follows the scope whenever the scope has a
                // brush, whatever the text.
                if (currentViewItem.ViewScope.Foreground != null)
                {
                    this.Foreground = currentViewItem.ViewScope.Foreground;
                }
                else
                {
                    this.Foreground = defaultForeground;
                }
            }
        }

        /// <summary>
        /// Starts as an empty ViewItem whose default scope has MinTime 0, so the first ticks only
        /// poll for waiting items.
        /// </summary>
        private ViewItem currentViewItem = new ViewItem();

        /// <summary>
        /// Counts ticks since the shown item appeared. tickEnabled is false while nothing is shown,
        /// which also makes key and mouse input ignored.
        /// </summary>
        private int tickCount = 0;
        private bool tickEnabled = false;
        /// <summary>
        /// Example with a 500 ms interval and a scope of MinTime 2 and DefaultTime 5: ticks 1 to 3
        /// give 0.5 to 1.5 s and return early. From tick 4 (2.0 s) each tick asks for the next item
        /// and switches if there is one; otherwise tick 10 (5.0 s) clears the bar.
        /// </summary>
        private void DispatcherTimer_Tick(object sender, EventArgs e)
        {
            if (this.logBarManager == null) return;

            // An item with no minimum time, including the empty item, gives way at once to any
            // waiting message. Only the waiting queue is read here, so the status and resident
            // rotation does not advance.
            if (this.CurrentViewItem.ViewScope.MinTime <= 0)
            {
                var item = this.logBarManager.GetNextItem(true);
                if (item != null)
                {
                    this.CurrentViewItem = item;
                    tickCount = 0;
                    tickEnabled = true;
                    return;
                }
            }

            if (!tickEnabled) return;

            ++tickCount;

            double currentTime = tickCount * Bravevia.Phoenix.Framework.Runtime.Instance.Application.MajorTimer.Interval * secondTransValue;

            // Status items and resident items rotate after a fixed 1 second; other items must stay
            // for at least their scope's MinTime.
            if (this.CurrentViewItem.IsStatus || CurrentViewItem.ViewScope.DefaultTime == -1)
            {
                if (currentTime < 1)
                {
                    return;
                }

            }
            else
            {
                if (currentTime < this.CurrentViewItem.ViewScope.MinTime)
                {
                    return;
                }
            }

            // 取下一个
            ViewItem nextItem = this.logBarManager.GetNextItem();
            // A null or flagless result means nothing new. Timed items wait out DefaultTime before
            // clearing. Status and resident items clear only when the manager returns a non-null
            // empty item, which it does once no status or resident items remain.
            if (nextItem == null || nextItem.Item.Flag == null)
            {
                if (this.CurrentViewItem.ViewScope.DefaultTime != -1 && !CurrentViewItem.IsStatus)
                {
                    if (currentTime >= this.CurrentViewItem.ViewScope.DefaultTime)
                    {
                        ClearItem();
                    }
                }
                else if (nextItem != null)
                {
                    ClearItem();
                }
            }
            else
            {
                this.CurrentViewItem = nextItem;
                tickCount = 0;
                tickEnabled = true;
            }
        }

        /// <summary>
        /// Shows an empty item and stops counting, so later ticks only poll the waiting queue.
        /// </summary>
        private void ClearItem()
        {
            this.CurrentViewItem = new ViewItem();
            tickCount = 0;
            tickEnabled = false;
        }

        /// <summary>
        /// LogBar管理器
        /// </summary>
        public string LogBarManager
        {
            // Write-only: the string is a name resolved through Phoenix.GetObject. A blank name or
            // an unknown object logs a warning and keeps any manager set earlier.
            set
            {
                if (Bravevia.Phoenix.UI.Interactions.UIFrames.IsInDesignerMode) return;

                if (string.IsNullOrWhiteSpace(value))
                {
                    LogService.Log.Warning("日志条管理对象寻址为空！请检查。");
                    return;
                }
                var manager = (LogBarManager)Bravevia.Phoenix.Framework.Phoenix.GetObject(value);
                if (null == manager)
                {
                    LogService.Log.Warning(string.Format("日志条管理对象寻址{0}不存在！请检查。", value));
                    return;
                }
                this.logBarManager = manager;
            }
        }

        private Window ownerWindow;
        private Window OwnerWindow
        {
            get
            {
                // The window is cached on the first successful lookup. Window.GetWindow returns
                // null while the control is outside a window, and nothing is cached then.
                if (null == ownerWindow)
                {
                    this.ownerWindow = Window.GetWindow(this);
                }
                return this.ownerWindow;
            }
        }

        /// <summary>
        /// Prevents hooking the window handlers twice, and unhooking handlers that were never
        /// added.
        /// </summary>
        private bool isSetted = false;
        private void SetCancelKey()
        {
            if (this.isSetted) return;

            if (null == OwnerWindow) return;
            {
                OwnerWindow.PreviewKeyDown += PreviewKeyDownAction;
                OwnerWindow.PreviewMouseDown += MouseClickAction;
                this.isSetted = true;
            }
        }

        private void RemoveCancelKey()
        {
            if (!this.isSetted) return;

            if (null == OwnerWindow) return;
            {
                OwnerWindow.PreviewKeyDown -= PreviewKeyDownAction;
                OwnerWindow.PreviewMouseDown -= MouseClickAction;
                isSetted = false;
            }
        }

        private void PreviewKeyDownAction(object sender, KeyEventArgs e)
        {
            if (!tickEnabled) return;

            if (null == this.logBarManager)
                return;

            // Escape cancels everything pending; any other key counts as input, like a mouse
            // click.
            if (e.Key == Key.Escape)
            {
                CancelPresent();
                return;
            }

            ClearResident(ClearFlag.Input);
        }

        private void MouseClickAction(object sender, MouseButtonEventArgs e)
        {
            if (!tickEnabled) return;

            if (null == this.logBarManager)
                return;
           
            ClearResident(ClearFlag.Input);
        }

        private void ClearResident(ClearFlag clearFlag)
        {
            // The scope is read before clearing so the check below still knows what was on screen.
            var currScope = this.CurrentViewItem.ViewScope;

            this.logBarManager.ClearResidentLog(clearFlag);

            // The bar moves on at once only when the shown item is itself a resident that this
            // flag clears. Otherwise only the manager's lists change, and the display waits for
            // the next tick.
            if (currScope.DefaultTime == -1 && currScope.ClearModeList.Contains(clearFlag))
            {
                var nextItem = this.logBarManager.GetNextItem();
                if (nextItem != null)
                {
                    this.tickCount = 0;
                    this.CurrentViewItem = nextItem;
                }
                else
                {
                    this.CurrentViewItem = new ViewItem();
                }
            }
        }

        /// <summary>
        /// The Escape path drops every queued message and every resident clearable by Default or
        /// Input, then shows the rotation's next item or an empty item.
        /// </summary>
        private void CancelPresent()
        {
            this.logBarManager.ClearWaitingLog();
            this.logBarManager.ClearResidentLog(ClearFlag.Default);
            this.logBarManager.ClearResidentLog(ClearFlag.Input);

            var nextItem = this.logBarManager.GetNextItem();
            if (nextItem != null)
            {
                this.tickCount = 0;
                this.CurrentViewItem = nextItem;
            }
            else
            {
                this.CurrentViewItem = new ViewItem();
            }
        }
    }
}
