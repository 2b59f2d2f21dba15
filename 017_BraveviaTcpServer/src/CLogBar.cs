/*
 * Drives a one-line log display: log entries arriving through Log.LogItemCallBack are queued under
 * a lock, and on each tick of the application's MajorTimer they are moved into a waiting list and
 * shown one at a time as the current item. Entries of Status type also join a rotating list that
 * cycles about once a second until a Reset entry with the same StateId removes them. Timing uses a
 * tick counter that each item switch resets to zero. Warning and Error entries are also sent to
 * TCP clients.
 */
using System;
using System.Collections.Generic;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;

namespace Bravevia.TcpServer
{
    public class CLogBar
    {
        public List<ViewScope> ViewScopes { get; set; }

        /// <summary>
        /// Maps each scope's Flag to its scope; entries whose Flag has no key here are never
        /// displayed, though a Reset entry is still processed.
        /// </summary>
        private Dictionary<string, ViewScope> scopeDictionary = new Dictionary<string, ViewScope>();

        private List<ViewItem> waitingItems = new List<ViewItem>();

        public List<ViewItem> StatusItems = new List<ViewItem>();

        /// <summary>
        /// Position in StatusItems of the status shown last; NextStatus advances it before reading.
        /// </summary>
        private int statusIndex = 0;

        /// <summary>
        /// Turns tickCount times the timer interval into elapsed seconds, e.g. 10 ticks of a 100
        /// interval give 10 * 100 * 0.001 = 1.0.
        /// </summary>
        private const double SecondTransValue = 0.001;

        private ViewItem currentViewItem = new ViewItem();

        private ViewItem CurrentViewItem
        {
            get { return this.currentViewItem; }
            set { this.currentViewItem = value; }
        }

        private int tickCount = 0;

        /// <summary>
        /// False while nothing is showing; ticks then only drain the queue.
        /// </summary>
        private bool tickEnabled = false;

        /// <summary>
        /// Filled by CaseLog and emptied by the timer tick, both under queueLocker.
        /// </summary>
        private Queue<LogItem> logCache = new Queue<LogItem>();

        private object queueLocker = new object();

        public CLogBar()
        {
            this.ViewScopes = new List<ViewScope>();
            var error = new ViewScope();
            var message = new ViewScope();
            var information = new ViewScope();
            var warning = new ViewScope();
            var warn = new ViewScope();
            var timeWarning = new ViewScope();

            error.Flag = "Error";
            message.Flag = "Message";
            information.Flag = "Information";
            warning.Flag = "Warn";
            warn.Flag = "Warning";
            timeWarning.Flag = "TimeWarning";
            this.ViewScopes.Add(error);
            this.ViewScopes.Add(message);
            this.ViewScopes.Add(information);
            this.ViewScopes.Add(warning);
            this.ViewScopes.Add(warn);

            // Add throws on a duplicate Flag, so each scope in ViewScopes needs a distinct Flag.
            this.scopeDictionary = new Dictionary<string, ViewScope>();
            foreach (var item in this.ViewScopes)
            {
                this.scopeDictionary.Add(item.Flag, item);
            }

            Log.LogItemCallBack += new Log.LogItemDelegate(this.CaseLog);
            InitItems();

            // Removing before adding keeps the handler from being attached twice; if the
            // application or its timer is not available, the failure is only logged and no tick
            // handler is attached.
            try
            {
                Runtime.Instance.Application.MajorTimer.Tick -= new EventHandler(this.DispatcherTimer_Tick);
                Runtime.Instance.Application.MajorTimer.Tick += new EventHandler(this.DispatcherTimer_Tick);
            }
            catch
            {
                Log.Warning("LogBar订阅定时器出错,原因可能是没有创建Application.");
            }
        }

        private void InitItems()
        {
            //500 是一个经验值，当日志量很大的情况下，取太多日志会导致假死
            var items = Log.Query(500);
            var itemCaches = new List<LogItem>();

            //跳过不需要的状态日志
            foreach (var item in items)
            {
                // Collection stops at the first history entry, and Insert(0) reverses the order of
                // the kept entries before they are replayed.
                if (item.IsHistory)
                {
                    break;
                }
                itemCaches.Insert(0, item);
            }
            // Replays the entries the way AddLog does, but without adjusting statusIndex and
            // without sending anything to clients.
            for (int i = 0; i < itemCaches.Count; i++)
            {
                LogItem logItem = itemCaches[i];
                if (this.scopeDictionary.ContainsKey(logItem.Flag))
                {
                    var viewItem = new ViewItem(logItem, this.scopeDictionary[logItem.Flag]);
                    this.waitingItems.Add(viewItem);
                    this.tickEnabled = true;
                    if (logItem.Type == LogType.Status)
                    {
                        // A status entry is queued once for immediate display and once more,
                        // marked as status, for rotation.
                        this.StatusItems.Add(new ViewItem(logItem, this.scopeDictionary[logItem.Flag], true));
                    }
                }
                if (logItem.Type == LogType.Reset)
                {
                    //查找对应的状态项
                    for (int j = 0; j < this.StatusItems.Count; j++)
                    {
                        if (this.StatusItems[j].Item.StateId == logItem.StateId)
                        {
                            this.StatusItems.RemoveAt(j);
                            break;
                        }
                    }
                }
            }
        }

        private void DispatcherTimer_Tick(object sender, EventArgs e)
        {
            // The count is read without the lock; the copy-and-clear inside it keeps each entry
            // from being handled twice, and AddLog then runs outside the lock.
            if (this.logCache.Count > 0)
            {
                List<LogItem> list = new List<LogItem>();
                lock (this.queueLocker)
                {
                    list.AddRange(this.logCache.ToArray());
                    this.logCache.Clear();
                }
                foreach (LogItem logItem in list)
                {
                    this.AddLog(logItem);
                }
            }
            if (!this.tickEnabled)
            {
                return;
            }
            // The empty item set by ClearItem has IsStatus false, so this branch only runs while a
            // rotating status is shown.
            if (this.CurrentViewItem.IsStatus)
            {
                this.HandledStatus();
                return;
            }
            this.HandledMessage();
        }

        private void HandledStatus()
        {
            if (this.waitingItems.Count != 0)
            {
                this.NextWaiting();
                return;
            }
            this.tickCount++;
            // A status stays about one second: with a 100 interval this passes on the tenth tick.
            // A waiting item replaces a status at once, without this wait.
            if (this.tickCount * Runtime.Instance.Application.MajorTimer.Interval * SecondTransValue >= 1)
            {
                if (!this.NextStatus())
                {
                    this.ClearItem();
                }
            }
        }

        private void HandledMessage()
        {
            this.tickCount++;
            double totalTime = this.tickCount * Runtime.Instance.Application.MajorTimer.Interval * SecondTransValue;
            // A message is held at least MinTime seconds; after that a waiting item or a status
            // takes over, and the message is cleared once DefaultTime passes with nothing else to
            // show. With the ViewScope defaults of 0, neither wait applies.
            if (totalTime < this.CurrentViewItem.MinTime)
            {
                return;
            }
            if (this.waitingItems.Count != 0)
            {
                this.NextWaiting();
                return;
            }
            if (this.NextStatus())
            {
                return;
            }
            if (totalTime >= this.CurrentViewItem.DefaultTime)
            {
                this.ClearItem();
            }
        }

        private void NextWaiting()
        {
            this.tickCount = 0;
            this.tickEnabled = true;
            this.CurrentViewItem = this.waitingItems[0];
            this.waitingItems.RemoveAt(0);
        }

        private bool NextStatus()
        {
            if (this.StatusItems.Count == 0)
            {
                return false;
            }
            // Increment, then wrap: with 3 items and index 2 the result is 3 % 3 = 0. Starting
            // from the initial 0, the first status shown is index 1.
            this.statusIndex++;
            this.statusIndex %= this.StatusItems.Count;
            ViewItem viewItem = this.StatusItems[this.statusIndex];
            this.CurrentViewItem = viewItem;
            this.tickCount = 0;
            return true;
        }

        private void ClearItem()
        {
            // An empty ViewItem with IsStatus false; setting tickEnabled to false stops the timing
            // until AddLog queues a new item.
            this.CurrentViewItem = new ViewItem();
            this.tickCount = 0;
            this.tickEnabled = false;
        }

        private void CaseLog(LogItem item)
        {
            // Only enqueues; all display work waits for the timer tick.
            lock (this.queueLocker)
            {
                this.logCache.Enqueue(item);
            }
        }

        private void AddLog(LogItem item)
        {
            LogItem replaceItem = item;
            if (this.scopeDictionary.ContainsKey(replaceItem.Flag))
            {
                var viewScope = this.scopeDictionary[replaceItem.Flag];
                ViewItem viewItem = new ViewItem(replaceItem, viewScope);
                this.waitingItems.Add(viewItem);
                this.tickEnabled = true;
                if (replaceItem.Type == LogType.Status)
                {
                    viewItem = new ViewItem(replaceItem, viewScope, true);
                    this.StatusItems.Add(viewItem);
                }
            }
            if (replaceItem.Type == LogType.Reset)
            {
                for (int j = 0; j < this.StatusItems.Count; j++)
                {
                    if (this.StatusItems[j].Item.StateId == replaceItem.StateId)
                    {
                        this.StatusItems.RemoveAt(j);
                        // Only the first match is removed. If it sat at or before statusIndex, the
                        // index steps back so the next rotation lands on the entry that followed:
                        // with [A,B,C] and index 2, removing A gives [B,C] and index 1, and the
                        // next step shows B.
                        if (j > this.statusIndex)
                        {
                            break;
                        }
                        this.statusIndex--;
                        break;
                    }
                }
            }

            // Flags are compared as exact strings, so only these two are sent to TCP clients, as
            // plain text.
            if (replaceItem.Flag == "Warning" || replaceItem.Flag == "Error")
            {
                TcpServer.SendLogToClient(replaceItem.Text);
            }

        }
    }
}
