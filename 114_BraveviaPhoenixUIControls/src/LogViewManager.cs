/*
 * Keeps the log rows shown by one or more LogView controls: a newest-first collection loaded from
 * the log store, a set of display flags that filters its default collection view, and a count rule
 * that turns older rows into history. Initialize must run first. It loads the rows, installs the
 * filter and subscribes to new log items, which are passed through the application's dispatcher
 * before being inserted. Every change to the flags, the history state or the rows raises
 * FilterChanged, which the views use to refresh; disposal is also deferred to the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using System.Windows.Data;
using System.Windows;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.UI.Controls
{
    public class LogViewManager:IDisposable
    {
        /// <summary>
        /// Kept newest first: the load query orders by ID descending and new items are inserted at
        /// index 0, so history rows gather at the end.
        /// </summary>
        private ObservableCollection<LogElement> logCollection;
        /// <summary>
        /// Flags accepted into the collection. They are fixed at Initialize, unlike displayTypes,
        /// which the views add to and remove from.
        /// </summary>
        private Collection<string> defaultTypes;
        private Collection<string> displayTypes;
        private Predicate<object> viewFilter;
        
        internal event Action FilterChanged;

        /// <summary>
        /// GetDefaultView returns the same view for the same collection, so the filter set in
        /// Initialize is the one every bound LogView sees.
        /// </summary>
        internal ICollectionView DefaultView
        {
            get
            {
                return CollectionViewSource.GetDefaultView(logCollection);
            }
        }


        /// <summary>
        /// Slack before trimming: rows are cut back to LogLimit only once the count exceeds
        /// LogLimit plus this value.
        /// </summary>
        private const int OVERFLOW_LIMIT = 100;
        /// <summary>
        /// Slack added to CurrentLimit before CheckCount turns rows into history.
        /// </summary>
        private const int CURRENT_OVERFLOW_LIMIT = 50;
        private bool hasInitialize=false;
        private bool isDisposed=false;



        internal bool showHistory;

        /// <summary>
        /// 获取或设置一个值，用于指定是否显示过往记录。
        /// </summary>
        internal bool ShowHistory
        {
            get
            {
                return showHistory;
            }
            set
            {
                // A repeated value is ignored and raises no FilterChanged.
                if(value==showHistory)
                {
                    return;
                }

                showHistory = value;
                // Hiding history re-applies the current-row limit, which may mark more rows as
                // history.
                if (!value)
                {
                    CheckCount();
                }
                if(FilterChanged!=null)
                {
                    FilterChanged();
                }
            }
        }

        public int LogLimit
        {
            get;
            set;
        } = 200;

        public int CurrentLimit
        {
            get;
            set;
        } = 100;

        public LogViewManager()
        {
            logCollection = new ObservableCollection<LogElement>();
            defaultTypes = new Collection<string>();
            displayTypes = new Collection<string>();
        }

        internal void Initialize(string[] typeList)
        {
            // Runs once per manager, so later calls, such as one from a second view sharing it,
            // are ignored.
            if(hasInitialize)
            {
                return;
            }
            hasInitialize = true;
            for (int i = 0; i < typeList.Length; i++)
            {
                var s =typeList[i].Trim();
                displayTypes.Add(s);
                defaultTypes.Add(s);
            }

            IniteLogCollection();
            viewFilter = (object item) =>
            {
                var log = item as LogElement;
                if (log == null)
                {
                    return false;
                }

                // History rows are hidden unless ShowHistory is on; every other row passes only if
                // its Flag is in the display set.
                if(!ShowHistory && log.IsHistoryLog)
                {
                    return false;
                }

                if (IsDisplay(log.Flag))
                {
                    return true;
                }

                return false;
            };

            DefaultView.Filter = viewFilter;

            // Applies the current-row limit to the loaded rows before any new row arrives.
            CheckCount();

            // Removing before adding keeps a single subscription.
            Log.LogItemCallBack -= CaseLog;
            Log.LogItemCallBack += CaseLog;
        }


        /// <summary>
        /// Marks rows as history from index onwards and stops at the first row already marked,
        /// which relies on history rows sitting after all current ones. A negative index, which
        /// IndexOf gives for a missing row, does nothing, and the default 0 marks every current
        /// row.
        /// </summary>
        internal void SetHistory(int index = 0)
        {
            if (index <= -1)
            {
                return;
            }

            for (int i = index; i < logCollection.Count; i++)
            {
                var log = logCollection[i];
                if (log.IsHistoryLog)
                {
                    break;
                }

                log.IsHistoryLog = true;
            }

            if (FilterChanged != null)
            {
                FilterChanged();
            }
        }

        private void IniteLogCollection()
        {

            // Builds a condition that matches any display flag, doubling single quotes in a flag
            // so they stay inside the quoted literal.
            var flags = string.Empty;
            foreach (string type in displayTypes)
            {
                if(string.IsNullOrWhiteSpace(flags))
                {
                    flags += "Flag = '" + type.Replace("'", "''") + "'";
                }
                else
                {
                    flags += "or Flag = '" + type.Replace("'", "''") + "'";
                }
            }

            // Takes at most LogLimit of the newest matching records.
            var items = Log.Query(string.Format("select * from Log where {0} order by ID desc limit {1} ",flags,LogLimit));
            foreach (var item in items)
            {
                if (string.IsNullOrWhiteSpace(item.Text))
                {//系统日志进来是空信息
                    continue;
                }
                logCollection.Add(new LogElement(item));
            }
        }

        private void CaseLog(LogItem item)
        {
            // Hands the item to AddLog through the application's dispatcher, so the collection
            // bound to the views is changed only on that dispatcher's thread.
            Application.Current.Dispatcher.BeginInvoke((Action<object>)AddLog, item);
        }
        private void AddLog(object item)
        {
            // Items queued before disposal completed are dropped.
            if (isDisposed)
            {
                return;
            }

            var log = (LogItem)item;
            // Collection checks the flags fixed at Initialize, so rows of a hidden default flag
            // are still kept and reappear when that flag is shown again.
            if (!defaultTypes.Contains(log.Flag))
            {
                return;
            }
            if(string.IsNullOrWhiteSpace(log.Text))
            {
                return;
            }
            logCollection.Insert(0, new LogElement(log));

            // With LogLimit 200, trimming starts at 301 rows and removes the oldest until 200
            // remain.
            if (logCollection.Count > LogLimit + OVERFLOW_LIMIT)
            {
                while (logCollection.Count > LogLimit)
                {
                    logCollection.RemoveAt(LogLimit);
                }
            }
            CheckCount();

            if (FilterChanged != null)
            {
                FilterChanged();
            }
        }

        private void CheckCount()
        {
            //检查过往记录的阈值
            var currentPosition = DefaultView.CurrentPosition;
            // Finds the number of visible rows by moving the view's current item to the last one
            // and reading its position; the previous position is restored on both paths.
            DefaultView.MoveCurrentToLast();
            var lastPosition = DefaultView.CurrentPosition;
            // With CurrentLimit 100 and a slack of 50, this acts once 150 or more rows are visible
            // and history is hidden. The 101st visible row and every older current row become
            // history, leaving 100 rows visible after the refresh.
            if (!ShowHistory && lastPosition + 1 >= CurrentLimit + CURRENT_OVERFLOW_LIMIT)
            {
                DefaultView.MoveCurrentToPosition(CurrentLimit);
                var logElement = DefaultView.CurrentItem;
                DefaultView.MoveCurrentToPosition(currentPosition);

                // Maps the visible row back to its index in the full collection for SetHistory.
                var lastHistoryLogIndex = logCollection.IndexOf(logElement as LogElement);
                SetHistory(lastHistoryLogIndex);
                return;
            }

            //恢复当前位置
            DefaultView.MoveCurrentToPosition(currentPosition);
        }

        internal void AddDisplay(string type)
        {
            if(string.IsNullOrWhiteSpace(type))
            {
                return;
            }

            // Names are trimmed and added only when absent, and FilterChanged is raised even if
            // nothing changed.
            string[] types = type.Split(',');
            foreach(var t in types)
            {
                if (displayTypes.Contains(t.Trim()))
                {
                    continue;
                }
                displayTypes.Add(t.Trim());
            }
                      
            
            if (FilterChanged != null)
            {
                FilterChanged();
            }
        }

        internal void RemoveDisplay(string type)
        {
            if (string.IsNullOrWhiteSpace(type))
            {
                return;
            }

            string[] types = type.Split(',');
            foreach (var t in types)
            {
                if (!displayTypes.Contains(t.Trim()))
                {
                    continue;
                }
                displayTypes.Remove(t.Trim());
            }
            
            if (FilterChanged != null)
            {
                FilterChanged();
            }
        }

        internal bool IsDisplay(string type)
        {
            if(string.IsNullOrWhiteSpace(type))
            {
                return false;
            }

            // Every listed name must be in the display set, and a blank argument gives false.
            string[] types = type.Split(',');
            foreach(var t in types)
            {
                if (!displayTypes.Contains(t.Trim()))
                {
                    return false;
                }
            }
            return true;

        }

        internal string GetDisplayTypes()
        {
            // Joined with commas and no spaces, which is the form LogView stores in DefaultTypes.
            return string.Join(",",displayTypes);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            // The work is queued on the dispatcher. The isDisposed check inside makes a second
            // Dispose harmless, and once the work runs, AddLog ignores further items.
            var uiThread = Application.Current.Dispatcher;
            uiThread.BeginInvoke(new Action(
                () =>
                {
                    if (isDisposed)
                    {
                        return;
                    }
                    if (disposing)
                    {
                        // Unsubscribing stops the log callback from reaching this manager.
                        Log.LogItemCallBack -= CaseLog;
                        FilterChanged = null;
                        viewFilter = null;
                        logCollection = null;
                        defaultTypes = null;
                        displayTypes = null;
                    }
                    isDisposed = true;
                })
                );
        }
    }
}
