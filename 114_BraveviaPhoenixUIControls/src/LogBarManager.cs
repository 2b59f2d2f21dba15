/*
 * Collects log items from the log service and hands them to LogBar one at a time. CaseLog, called
 * by the log callback and by a background preload, only enqueues into logCache under a lock.
 * GetNextItem drains that cache on its caller's thread and sorts items by registered ViewScope
 * into a waiting queue, a status rotation and a resident rotation. Waiting items are returned
 * first, once each; otherwise status and resident items are cycled in turns, with two cursors that
 * removals keep in step. Items whose Flag has no scope are never shown, so scopes must be added
 * before matching items arrive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using Bravevia.Phoenix.LogService;
using Dispatcher = System.Windows.Application;
using Bravevia.Phoenix.Framework;
namespace Bravevia.Phoenix.UI.Controls
{
    public class LogBarManager : IDisposable
    {
        /// <summary>
        /// LOG_INIT bounds the history query at startup; LOG_LIMIT caps logCache by dropping the
        /// oldest entry.
        /// </summary>
        const int LOG_INIT = 200;
        const int LOG_LIMIT = 1000;
        bool isInitialized;
        bool isDisposed;

        /// <summary>
        /// WaitingItems is a FIFO of every displayable item. StatuesItems and ResidentItems keep
        /// items for rotation; status items are kept as separate ViewItems marked IsStatus.
        /// </summary>
        List<ViewItem> WaitingItems = new List<ViewItem>();
        List<ViewItem> StatuesItems = new List<ViewItem>();
        List<ViewItem> ResidentItems = new List<ViewItem>();
        private Dictionary<string, ViewScope> scopeDictionary;
        /// <summary>
        /// Guards only logCache, which the preload worker fills from another thread; the three
        /// lists are not accessed under this lock.
        /// </summary>
        readonly object queueLocker = new object();

        /// <summary>
        /// -1 means the cursor sits before the first element; NextStatus and NextResident increment
        /// before reading.
        /// </summary>
        int statusIndex = -1;
        int residentIndex = -1;

        /// <summary>
        /// True while a status turn is in progress. It is set from the out values of NextStatus and
        /// NextResident.
        /// </summary>
        bool isStatusCycle = true;

        public LogBarManager()
        {
            scopeDictionary = new Dictionary<string, ViewScope>();
        }

        /// <summary>
        /// Runs once. The preload happens on a BackgroundWorker thread, and removing the handler
        /// before adding it keeps a single CaseLog subscription.
        /// </summary>
        internal void Initialize()
        {
            if (this.isInitialized) return;

            this.isInitialized = true;

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(
                (object o, DoWorkEventArgs e) =>
                {
                    Preload();
                }
                );
            worker.RunWorkerAsync();

            Log.LogItemCallBack -= new Log.LogItemDelegate(CaseLog);
            Log.LogItemCallBack += new Log.LogItemDelegate(CaseLog);
        }

        internal void AddScopeItem(ViewScope viewScope)
        {
            if (null == viewScope) return;

            // A later scope with the same Flag replaces the earlier one; items already queued keep
            // the scope they were created with.
            if (scopeDictionary.ContainsKey(viewScope.Flag))
            {
                this.scopeDictionary[viewScope.Flag] = viewScope;
            }
            else
            {
                this.scopeDictionary.Add(viewScope.Flag, viewScope);
            }
        }

        /// <summary>
        /// Takes the leading query results up to the first history item and reverses them before
        /// enqueuing. Example: A, B, C (history), D enqueues B, then A.
        /// </summary>
        private void Preload()
        {
            System.Diagnostics.Trace.WriteLine("[UI] LogBar init query begin...");
            List<LogItem> itmes = Log.Query(LOG_INIT);
            System.Diagnostics.Trace.WriteLine("[UI] LogBar init query end");

            if (itmes == null) return;


            List<LogItem> items = new List<LogItem>();
            foreach (var item in itmes)
            {
                if (item.IsHistory)
                {
                    break;
                }
                items.Insert(0, item);
            }



            for (int i = 0; i < items.Count; ++i)
            {
                var item = items[i];
                CaseLog(item);
            }

        }

        /// <summary>
        /// Every item with a registered scope joins the waiting queue. Status items also enter the
        /// status rotation as a second ViewItem, and items of a resident scope (DefaultTime -1)
        /// share their ViewItem with the resident rotation. A Reset item removes the first status
        /// entry and the first waiting status item that have its StateId, whether or not its own
        /// Flag has a scope.
        /// </summary>
        private void UpdateLog(LogItem item)
        {
            if (this.scopeDictionary.ContainsKey(item.Flag))
            {
                var presentation = this.scopeDictionary[item.Flag];

                ViewItem viewItem = new ViewItem(item, presentation);
                this.WaitingItems.Add(viewItem);

                if (item.Type == LogType.Status)
                {
                    viewItem = new ViewItem(item, presentation, true);
                    this.StatuesItems.Add(viewItem);
                }
                else if (presentation.DefaultTime == -1)
                {
                    this.ResidentItems.Add(viewItem);
                }
            }

            if (item.Type == LogType.Reset)
            {
                for (int i = 0; i < StatuesItems.Count; ++i)
                {
                    if (StatuesItems[i].Item.StateId == item.StateId)
                    {
                        StatuesItems.RemoveAt(i);

                        // Keeps the cursor on the item shown last: with the cursor at 2 and index
                        // 0 removed, the cursor becomes 1, the same item.
                        if (i <= statusIndex)
                        {
                            statusIndex--;
                        }

                        break;
                    }
                }

                for (int i = 0; i < WaitingItems.Count; ++i)
                {
                    ViewItem viewItem = WaitingItems[i];
                    if (viewItem.Item.StateId == item.StateId && viewItem.Item.Type == LogType.Status)
                    {
                        this.WaitingItems.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        private ViewItem NextWaiting()
        {
            if (this.WaitingItems.Count <= 0)
                return null;

            ViewItem item = this.WaitingItems[0];
            this.WaitingItems.RemoveAt(0);

            return item;
        }

        /// <summary>
        /// Returns the next status item with true. Once the end is passed it rewinds the cursor and
        /// returns null with false, which ends the status turn.
        /// </summary>
        private ViewItem NextStatus(out bool isContinueCyc)
        {
            if (this.StatuesItems.Count == 0)
            {
                isContinueCyc = false;
                return null;
            }

            statusIndex += 1;
            if (statusIndex >= this.StatuesItems.Count)
            {
                statusIndex = -1;
                isContinueCyc = false;
                return null;
            }

            isContinueCyc = true;
            return this.StatuesItems[statusIndex];
        }

        /// <summary>
        /// Returns residents in order with false, which keeps the next call on the resident turn.
        /// Past the end it rewinds; if statuses exist it starts a new status turn with the first
        /// status item, otherwise it calls itself to wrap to the first resident. With both lists
        /// empty it returns an empty ViewItem with true rather than null.
        /// </summary>
        private ViewItem NextResident(out bool notContinueCyc)
        {
            if (ResidentItems.Count == 0 && StatuesItems.Count == 0)
            {
                notContinueCyc = true;
                return new ViewItem();
            }

            residentIndex += 1;
            if (residentIndex >= ResidentItems.Count)
            {
                residentIndex = -1;
                if (StatuesItems.Count != 0)
                {
                    return NextStatus(out notContinueCyc);
                }
                else
                {
                    return NextResident(out notContinueCyc);
                }
            }

            notContinueCyc = false;
            return ResidentItems[residentIndex];
        }

        /// <summary>
        /// Example with statuses S1 and S2, resident R1 and nothing waiting: successive calls
        /// return S1, S2, R1, S1, S2, R1. With onlyGetWaiting the rotations are left untouched.
        /// </summary>
        internal ViewItem GetNextItem(bool onlyGetWaiting = false)
        {
            if (isDisposed) return null;

            // The cache is copied and cleared under the lock, then processed outside it so that
            // CaseLog is not held up by UpdateLog.
            if (this.logCache.Count > 0)
            {
                List<LogItem> items = new List<LogItem>();
                lock (queueLocker)
                {
                    items.AddRange(this.logCache.ToArray());
                    this.logCache.Clear();
                }

                foreach (var item in items)
                {
                    UpdateLog(item);
                }

            }

            var nextItem = NextWaiting();
            if (nextItem != null) return nextItem;
            if (onlyGetWaiting) return null;


            if (isStatusCycle)
            {
                nextItem = NextStatus(out isStatusCycle);
                if (nextItem != null) return nextItem;
            }

            nextItem = NextResident(out isStatusCycle);

            if (nextItem != null) return nextItem;

            return null;
        }

        Queue<LogItem> logCache = new Queue<LogItem>();
        /// <summary>
        /// Only enqueues and leaves list updates to GetNextItem. After each add, the cache is
        /// trimmed back to LOG_LIMIT entries by dropping the oldest.
        /// </summary>
        private void CaseLog(LogItem item)
        {
            lock (queueLocker)
            {
                this.logCache.Enqueue(item);

                if (logCache.Count > LOG_LIMIT)
                {
                    this.logCache.Dequeue();
                }
            }
        }

        /// <summary>
        /// 清除常驻内容
        /// </summary>
        public string ClearResident
        {
            // Write-only. A blank value is ignored; ALL, in any case, empties the resident list.
            // Any other value removes residents whose scope Flag matches it case-insensitively.
            set
            {
                if (string.IsNullOrWhiteSpace(value)) return;
                ClearResidentLog(value);

            }
        }

        internal void ClearWaitingLog()
        {
            this.WaitingItems.Clear();
        }

        internal void ClearResidentLog(ClearFlag clearFlag)
        {
            try
            {
                // Walking backwards keeps RemoveAt from shifting unvisited items. Decrementing the
                // cursor for removals at or before it lets the rotation continue after the item
                // shown last.
                for (int i = ResidentItems.Count - 1; i >= 0; i--)
                {
                    if (this.ResidentItems[i].ViewScope.ClearModeList.Contains(clearFlag))
                    {
                        ResidentItems.RemoveAt(i);
                        if (i <= residentIndex)
                        {
                            residentIndex--;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.Log.Warning(string.Format("清除常驻日志失败！{0}", ex.Message));
            }
        }

        private void ClearResidentLog(string flag)
        {
            try
            {
                string tempFlag = flag.ToUpper();
                if (tempFlag == "ALL")
                {
                    ResidentItems.Clear();
                    residentIndex = -1;

                    return;
                }

                for (int i = ResidentItems.Count - 1; i >= 0; i--)
                {
                    if (this.ResidentItems[i].ViewScope.Flag.ToUpper() == tempFlag)
                    {
                        ResidentItems.RemoveAt(i);
                        if (i <= residentIndex)
                        {
                            residentIndex--;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.Log.Warning(string.Format("清除常驻日志失败！{0}", ex.Message));
            }
        }

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Cleanup is posted to the WPF application's dispatcher, so it needs Application.Current
        /// and runs later on that thread. isDisposed makes repeated calls clean up only once, and
        /// afterwards GetNextItem returns null.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            Dispatcher.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (isDisposed)
                    return;
                if (disposing)
                {
                    // 释放托管资源
                    LogService.Log.LogItemCallBack -= new Log.LogItemDelegate(CaseLog);

                    this.scopeDictionary = null;
                    this.WaitingItems = null;
                    this.StatuesItems = null;
                    this.ResidentItems = null;

                    lock (queueLocker)
                    {
                        this.logCache = null;
                    }
                }

                isDisposed = true;
            }));

        }
        #endregion
    }
}
