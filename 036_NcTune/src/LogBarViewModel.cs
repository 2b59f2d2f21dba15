/*
 * Drives the single-line log bar. Log items arrive through CaseLog into a locked queue, and each
 * tick of the shared major timer drains that queue into UpdateLog, which sorts them into a FIFO of
 * items waiting to be shown and a rotating list of status items. The tick then advances the
 * displayed item by comparing tickCount, converted to seconds, with the item's ViewScope timings;
 * waiting items come before status rotation, and status rotation comes before clearing. Setting
 * CurrentViewItem raises change notifications for the bound text and colours. Dispose detaches
 * from the timer and the log callback on the dispatcher.
 */
namespace NcTune
{
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using ICSharpCode.SharpDevelop;
    using ICSharpCode.SharpDevelop.NcAdapter;
    using PropertyNcTuneUI;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;
    using Bravevia.Phoenix.Framework;
    using Bravevia.Phoenix.LogService;

    public class LogBarViewModel : ViewModelBase, IDisposable
    {
        // cached logItem
        Queue<LogItem> logCache = new Queue<LogItem>();
        /// <summary>
        /// Guards logCache between CaseLog, which enqueues, and the timer tick, which drains it.
        /// </summary>
        object queueLocker = new object();
        /// <summary>
        /// Items to show once each, in arrival order; NextWaiting takes them from the front.
        /// </summary>
        private List<ViewItem> waitingItems = new List<ViewItem>();
        /// <summary>
        /// Status items stay here until a Reset log with the same StateId removes them; NextStatus
        /// shows them in turn, and statusIndex points at the one shown last.
        /// </summary>
        private List<ViewItem> statusItems = new List<ViewItem>();
        private int statusIndex = 0;
        /// <summary>
        /// Maps a log Flag to its ViewScope; items whose Flag is not a key are never displayed.
        /// </summary>
        private Dictionary<string, ViewScope> scopeDictionary = new Dictionary<string, ViewScope>();

        //一秒钟对应的Tick数,ms与s的换算比例．
        const double SECONDTRANSVALUE = 0.001;

        #region init
        public LogBarViewModel()
        {
            InitViewScopes();
            Initialized();
        }

        // 展示日志信息窗口命令绑定
        private ICommand showLogViewComamnd;
        public ICommand ShowLogViewCommand
        {
            get
            {
                if (showLogViewComamnd == null)
                {
                    // Created once, on first read; it brings the LogPad to the front if the
                    // workbench has one.
                    showLogViewComamnd = new RelayCommand(
                        () =>
                        {
                            PadDescriptor pad = SD.Workbench.GetPad(typeof(LogPad));
                            if (pad != null)
                            {
                                pad.BringPadToFront();
                            }
                        },
                        false);
                }
                return showLogViewComamnd;
            }
        }

        // 正在记时的viewItem
        private ViewItem currentViewItem = new ViewItem();
        private ViewItem CurrentViewItem
        { 
            get
            {
                return currentViewItem;
            }
            set
            {
                // Compared by reference: reassigning the same item, as NextStatus does when there
                // is a single status item, raises no notifications.
                if (currentViewItem != value)
                {
                    currentViewItem = value;
                    RaisePropertyChanged(() => LogItemContent);
                    RaisePropertyChanged(() => LogBarBackground);
                    RaisePropertyChanged(() => LogBarForeground);
                }
            }
        }

        // 展示的日志内容
        public string LogItemContent
        {
            get
            {
                // LogBar启动读取日志时，会导致公英制转换不正确．
                return UnitService.MetricToSLU_Msg(CurrentViewItem.Item.Text);
            }
        }

        /// <summary>
        /// 设置不同显示样式时的背景颜色
        /// </summary>
        public string LogBarBackground
        {
            get
            {
                // Colours come from the item's scope; a blank ViewItem gets the ViewScope
                // defaults, a Transparent background and Black text.
                return CurrentViewItem.ViewScope.Background;
            }
        }

        /// <summary>
        /// 设置不同显示样式时的前景颜色
        /// </summary>
        public string LogBarForeground
        {
            get
            {
                return CurrentViewItem.ViewScope.Foreground;
            }
        }

        /// <summary>
        /// 日志类别显示选项
        /// ERROR 5s INFORMATION 4s WARNING 3s
        /// </summary>
        public List<ViewScope> ViewScopes
        {
            get;
            set;
        }

        public double ManualSettingFontSize
        {
            get
            {
                return PropertyNcTuneUI.NcTuneUIManager.GetSettingFontSize();
            }
        }

        /// <summary>
        /// 初始化logbar窗口显示类别时间．
        /// </summary>
        private void InitViewScopes()
        {
            // Each Flag must be distinct, because Initialized adds them to scopeDictionary with
            // Add, which throws on a duplicate key. Times are in seconds: MinTime is how long an
            // item stays before it can be replaced, and DefaultTime is how long an unreplaced item
            // stays before it is cleared.
            ViewScopes = new List<ViewScope>();
            ViewScope errorViewScope = new ViewScope()
            {
                Flag = "Error",
                DefaultTime = 5,
                MinTime = 1,
                Foreground = "White",
                Background = "Red",
            };
            ViewScopes.Add(errorViewScope);

            // Information keeps the ViewScope default colours.
            ViewScope infomationViewScope = new ViewScope()
            {
                Flag = "Information",
                DefaultTime = 4,
                MinTime = 0.1,
            };
            ViewScopes.Add(infomationViewScope);

            ViewScope warningViewScope = new ViewScope()
            {
                Flag = "Warning",
                DefaultTime = 3,
                MinTime = 0.1,
                Background = "Yellow",
            };
            ViewScopes.Add(warningViewScope);

            // 时间有关报警扩展，暂定3.1536e+07秒(a year)
            ViewScope timeWarningViewScope = new ViewScope()
            {
                Flag = "TimeWarning",
                DefaultTime = 3.1536e+7,
                MinTime = 0.1,
                Background = "Yellow",
            };
            ViewScopes.Add(timeWarningViewScope);

            ViewScope errorHoldViewScope = new ViewScope()
            {
                Flag = "ErrorHold",
                DefaultTime = 5,
                MinTime = 1,
                Foreground = "White",
                Background = "Red",
            };
            ViewScopes.Add(errorHoldViewScope);

            ViewScope warningHoldViewScope = new ViewScope()
            {
                Flag = "WarningHold",
                DefaultTime = 3,
                MinTime = 0.1,
                Background = "Yellow",
            };
            ViewScopes.Add(warningHoldViewScope);
        }

		private void Initialized()
		{
            System.Diagnostics.Trace.WriteLine("[UI] LogBar init begin ...");
			
            try
            {
				// Unsubscribing first keeps a single handler even if this runs twice. The catch
				// only logs a warning, and without the subscription DispatcherTimer_Tick does not
				// run.
				Runtime.Instance.Application.MajorTimer.Tick -= DispatcherTimer_Tick;
                Runtime.Instance.Application.MajorTimer.Tick += DispatcherTimer_Tick;
            }
            catch
            {
                Log.Warning("LogBar订阅定时器出错, 原因可能是没有创建Application.");
            }

            foreach (ViewScope viewScope in ViewScopes)
            {
                scopeDictionary.Add(viewScope.Flag, viewScope);
            }

            // The callback only queues; all display work waits for the next tick.
            Log.LogItemCallBack += CaseLog;
            
            // 用于预加载log．
            System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
            // Preload runs on a worker thread so the query does not block construction; its
            // results are applied through the dispatcher.
            worker.DoWork += (o, e) =>
            {
                Preload();
            };
            worker.RunWorkerAsync();
            System.Diagnostics.Trace.WriteLine("[UI] LogBar init end");
        }

        public void Preload()
        {
            System.Diagnostics.Trace.WriteLine("[UI] LogBar init query begin...");
            List<LogItem> list = Log.Query(500);
            System.Diagnostics.Trace.WriteLine("[UI] LogBar init query end");
            List<LogItem> items = new List<LogItem>();
            // Collection stops at the first history entry, and inserting at index 0 reverses the
            // order returned by Query.
            foreach (LogItem item in list)
            {
                if (item.IsHistory)
                {
                    break;
                }
                items.Insert(0, item);
            }
            // UpdateLog and the list edits run on the application's dispatcher thread rather than
            // on the worker.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
            for (int i = 0; i < items.Count; i++)
            {
                LogItem item = items[i];
                UpdateLog(item);
                // In a system shell every preloaded item stays queued for display.
                if (PhoenixDelegate.Get<bool>("#AppInfo.IsSystemShell", false))
                    continue;
                DateTime startTime = Convert.ToDateTime(NcAdapter.CreateTime);
                DateTime fileTime = Convert.ToDateTime(item.CreateTime);
                

				// An entry created before NcAdapter.CreateTime is not shown again, because the
				// first waiting item with its StateId is dropped. A status entry still remains in
				// statusItems, so it keeps rotating until it is reset.
				if (DateTime.Compare(startTime, fileTime) > 0)
                {
                    for (int j = 0; j < waitingItems.Count; j++)
                    {
                        if(waitingItems[j].Item.StateId == item.StateId)
                        {
                            waitingItems.RemoveAt(j);
                            break;
                        }
                    }
                }
            }
            }));
        }

        /// <summary>
        /// 时间记数器,里程碑
        /// </summary>
        int tickCount = 0;
        /// <summary>
        /// 倒计时开关
        /// </summary>
        bool tickEnabled = false;
		
        /// <summary>
        /// Set by Dispose on the dispatcher; the tick checks it, so a tick after teardown does
        /// nothing.
        /// </summary>
        bool isDisposed = false;

        /// <summary>
        /// 定时器时间到点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DispatcherTimer_Tick(Object sender, EventArgs e)
		{
            if (isDisposed)
            {
                return;
            }
            // 遍历logcache
            if (logCache.Count > 0)
            {
                // The queue is copied and cleared inside the lock, and UpdateLog runs after the
                // lock is released, so CaseLog is blocked only for the copy.
                List<LogItem> tempItems = new List<LogItem>();
                lock (queueLocker)
                {
                    tempItems.AddRange(logCache.ToArray());
                    logCache.Clear();
                }
                foreach (LogItem item in tempItems)
                {
                    UpdateLog(item);
                }
            }

            // tickEnabled is false while the bar is blank. New items are still absorbed above, and
            // UpdateLog sets the flag again.
            if (!tickEnabled)
            {
                return;
            }
            // 头展示项为状态时的操作
            if (CurrentViewItem.IsStatus)
            {
                HandledStatus();
                return;
            }
            // 普通日志情况．
            HandledMessage();
		}

        // 处理日志项
        private void HandledMessage()
        {
            tickCount++;
            // Elapsed seconds are ticks times the timer interval times 0.001, with Interval in
            // milliseconds: an Interval of 100 and a tickCount of 30 give 3.0 s.
            double spentTime = tickCount * Runtime.Instance.Application.MajorTimer.Interval * SECONDTRANSVALUE;
            //  阻止闪屏. 更新日志界面的方式应事件触发，而不是由定时器绑定．
            if (spentTime < CurrentViewItem.ViewScope.MinTime)
            {
                return;
            }

            // 等待项存在．
            if (waitingItems.Count != 0)
            {
                // Once MinTime has passed, a waiting item replaces the current one at once. For an
                // Error item (MinTime 1, DefaultTime 5) with 100 ms ticks, ticks 1 to 9 return
                // early and tick 10 can switch.
                NextWaiting();
                return;
            }

            // 切换到状态显示．
            if (NextStatus())
            {
                // Any status item takes over as soon as the queue is empty, so DefaultTime clears
                // the bar only when no status items exist.
                return;
            }

            // 不需要消失项
            if (CurrentViewItem.ViewScope.DefaultTime == -1)
            {
                // A scope with DefaultTime -1 stays until ResetViewItem or CancelPresent replaces
                // it.
                return;
            }
            // 清空logbar
            if (spentTime >= CurrentViewItem.ViewScope.DefaultTime)
            {
                ClearItem();
                return;
            }
        }

        // 处理状态项．
        private void HandledStatus()
        {
            // Checked before tickCount advances, so a waiting message preempts a status item on
            // the very next tick, without the one-second minimum.
            if (waitingItems.Count != 0)
            {
                // 若存在信息项，优先显示信息项
                NextWaiting();
                return;
            }
            tickCount++;
            double spendTime = tickCount * Runtime.Instance.Application.MajorTimer.Interval * SECONDTRANSVALUE;

            // Status items rotate after one second; the value is fixed here rather than read from
            // the scope's MinTime.
            if (spendTime < 1)
            {
                return;
            }

            // 查看是否可变换状态项展示．
            if (NextStatus())
            {
                return;
            }
            // Reached only when statusItems has emptied since this status was shown, for example
            // after a Reset.
            ClearItem();
        }

        // 自动显示下一个ViewItem
        private void NextWaiting()
        {
            // tickCount restarts so the new item gets its full MinTime and DefaultTime.
            tickCount = 0;
            tickEnabled = true;
            CurrentViewItem = waitingItems[0];
            waitingItems.RemoveAt(0);
        }

        // 显示下一个状态项／不存在状态项返回false
        private bool NextStatus()
        {
            if (statusItems.Count == 0)
            {
                return false;
            }
            // Round robin: with three items and statusIndex 2, the next index is 3 % 3 = 0. With
            // one item the index stays 0 and the same item is reassigned, which restarts its
            // one-second period.
            statusIndex++;
            statusIndex %= statusItems.Count;
            ViewItem viewitem = statusItems[statusIndex];
            CurrentViewItem = viewitem;
            tickCount = 0;
            return true;
        }

        // 清空日志栏
        private void ClearItem()
        {
            // A blank ViewItem, with a null Item and the default ViewScope; ticking stops until
            // UpdateLog enables it again.
            CurrentViewItem = new ViewItem();
            tickCount = 0;
            tickEnabled = false;
            return;
        }
        #endregion
        #region 日志事件处理
        /// <summary>
        /// 日志收集函数
        /// </summary>
        /// <param name="item">log content</param>
        public void CaseLog(LogItem item)
        {
            // 缓存logItem
            lock (queueLocker)
            {
                // Only queues, under the lock, so the callback returns quickly whichever thread
                // raises it.
                logCache.Enqueue(item);	
            }
        }

        //Update Log At timer Tick
        private void UpdateLog(LogItem item)
        {			
			// An unknown Flag is not displayed, though a Reset item with such a Flag is still
			// handled below.
			if (scopeDictionary.ContainsKey(item.Flag))
			{
				ViewScope viewScope = scopeDictionary[item.Flag];
				// Every item with a known Flag is queued once for display, including status and
				// Reset items. A status item is also kept in statusItems as a separate ViewItem
				// marked IsStatus.
				ViewItem viewItem = new ViewItem(item,viewScope,false);
				waitingItems.Add(viewItem);
				tickEnabled = true;
				if (item.Type == LogType.Status)
                {
                    viewItem = new ViewItem(item, viewScope,true);
                    statusItems.Add(viewItem);
                }
			}
			
			// Clear status item
            if (item.Type == LogType.Reset)
            {
                // Only the first status item with a matching StateId is removed.
                for (int i = 0; i < statusItems.Count; i++)
                {
                    if (statusItems[i].Item.StateId == item.StateId)
                    {
                        statusItems.RemoveAt(i);
                        // Keeps statusIndex on the same item after the list shifts. With [A, B, C]
                        // and statusIndex 2 showing C, removing A leaves [B, C] and index 1, which
                        // is still C. Removing an item after the index needs no change. Removing
                        // index 0 while showing index 0 gives -1, and the next NextStatus brings
                        // it back to 0.
                        if (i > statusIndex)
                        {
                            break;
                        }
                        statusIndex--;
                        break;
                    }
                }
			
				// Also drops the first not-yet-shown status entry for that StateId from the queue,
				// so a reset state is not shown once more.
				for (int i = 0; i < waitingItems.Count; i++)
				{
					ViewItem waitingItem = waitingItems[i];
					if(waitingItem.Item.StateId == item.StateId && waitingItem.Item.Type == LogType.Status)
					{
						waitingItems.RemoveAt(i);
						break;
					}
				}
            }
        }
        #endregion
        #region 外部事件
        public void ResetViewItem()
        {
            // Called on every mouse or key press in the window. Only an item whose scope never
            // expires is cleared, and tickEnabled stays as it was.
            if (CurrentViewItem.ViewScope.DefaultTime == -1)
            {
                CurrentViewItem = new ViewItem();
            }
        }

        public void CancelPresent()
        {
            // Escape does nothing while the bar is idle.
            if (!tickEnabled)
            {
                return;
            }
            CurrentViewItem = new ViewItem();
            if ( waitingItems.Count != 0)
            {
                // All pending messages are discarded, not just the current one.
                waitingItems.Clear();
            }
            // If no status item exists, the blank item remains with tickEnabled still set. On the
            // next tick HandledMessage sees the default scope's MinTime 0 and DefaultTime 0 and
            // calls ClearItem, which stops ticking.
            NextStatus();
        }
        #endregion

        #region IDispose
        /// <summary>
        /// 关联定时器和界面，关闭时取消更新界面显示
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected void Dispose(bool disposing)
        {
            // Teardown is posted with BeginInvoke, so Dispose returns before the handlers are
            // removed; the isDisposed check makes a second posted call do nothing.
            Application.Current.Dispatcher.BeginInvoke(
            new Action(() =>
            {
                if(isDisposed)
                {
                    return;
                }
                
                if (disposing)
                {
                    Runtime.Instance.Application.MajorTimer.Tick -= DispatcherTimer_Tick;
                    Log.LogItemCallBack -= CaseLog;
                    // clear items
                    lock (queueLocker)
                    {
                        // logCache is set to null inside the lock; CaseLog was already detached
                        // above.
                        logCache.Clear();
                        logCache = null;
                    }
                    waitingItems.Clear();
                    statusItems.Clear();
                    ViewScopes.Clear();
                    scopeDictionary.Clear();
                    waitingItems = null;
                    statusItems = null;
                    ViewScopes = null;
                    scopeDictionary = null;
                }
                                        
                // Set even when disposing is false, so the tick stops updating in either case.
                isDisposed = true;
            }));
        }
        #endregion
    }
}
