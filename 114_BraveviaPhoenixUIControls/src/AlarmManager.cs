/*
 * Keeps two observable alarm lists, current and history, filled from the log service. The
 * constructor subscribes to the log callback and then rebuilds both lists from the items returned
 * by Log.Query. Live log items are queued onto the application dispatcher. A Status item with a
 * Warning or Error flag is inserted at the top of the current list. A Reset item moves the first
 * current alarm with the same StateId to the top of the history list and stamps its DeleteTime.
 * AlarmItem carries the strings of one alarm and raises PropertyChanged from each setter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using System.ComponentModel;
using System.Windows.Threading;
using System.Windows;
using System.Threading;

using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.UI.Controls
{
    [Obsolete("已过时")]
    public class AlarmManager
    {
        /// <summary>
        /// Only these two flags, compared with default case-sensitive string equality, make a
        /// Status item an alarm; Status items with any other flag are ignored both live and in the
        /// initial load.
        /// </summary>
        List<string> AlarmFlags { get; } = new List<string> { "Warning", "Error" };

        public AlarmManager()
        {
            CurrentAlarms = new ObservableCollection<AlarmItem>();
            HistoryAlarms = new ObservableCollection<AlarmItem>();
            Log.LogItemCallBack += CaseLog;
            InitItems();
        }

        public ObservableCollection<AlarmItem> CurrentAlarms { get; private set; }
        public ObservableCollection<AlarmItem> HistoryAlarms { get; private set; }
        /// <summary>
        /// This is read from the collection on each access; no change notification is raised for
        /// it.
        /// </summary>
        public int CurrentCount { get { return CurrentAlarms.Count; } }

        /// <summary>
        /// Inner items never become alarms. BeginInvoke queues AddLog asynchronously on the
        /// dispatcher of Application.Current, so the collections shown in the UI are changed on
        /// that dispatcher's thread rather than on the caller's thread.
        /// </summary>
        private void CaseLog(LogItem item)
        {
            if (item.Type == LogType.Inner)
            {
                return;
            }

            Application.Current.Dispatcher.BeginInvoke(new SendOrPostCallback(AddLog), item);
        }

        private bool FilterFlag(string flag)
        {
            if (AlarmFlags.Contains(flag))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only Status and Reset items have an effect; items of any other type fall through both
        /// branches and are ignored.
        /// </summary>
        private void AddLog(object item)
        {
            LogItem logItem = (LogItem)item;
            if (logItem.Type == LogType.Status)
            {
                if (!FilterFlag(logItem.Flag))
                {
                    return;
                }
                AlarmItem alarm = new AlarmItem();
                alarm.Flag = logItem.Flag;
                alarm.Text = logItem.Text;
                alarm.StateID = logItem.StateId;
                alarm.CreateTime = logItem.CreateTime;
                // Inserting at index 0 keeps the newest alarm first, so a view bound to this list
                // shows it on top.
                CurrentAlarms.Insert(0, alarm);
            }
            if (logItem.Type == LogType.Reset)
            {
                // The scan runs from the newest alarm, and only the first alarm with a matching
                // StateID is moved. The return right after RemoveAt keeps the shifted indexes from
                // being visited. A Reset that matches no current alarm is dropped.
                for (int i = 0; i < CurrentAlarms.Count; i++)
                {
                    AlarmItem alarm = CurrentAlarms[i];
                    if (alarm.StateID == logItem.StateId)
                    {
                        alarm.DeleteTime = logItem.CreateTime;
                        HistoryAlarms.Insert(0, alarm);
                        CurrentAlarms.RemoveAt(i);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Walks the queried items in the order they are returned and pairs them through dict,
        /// which is keyed by StateId. Only the first Reset seen for a StateId is buffered. A later
        /// Status with an alarm flag and the same StateId completes the pair, goes to history and
        /// frees the key. Example: [Reset A, Status A Error, Status B Warning] puts A in history,
        /// with CreateTime from its Status and DeleteTime from its Reset, and puts B in current.
        /// Buffered Resets that are never matched are discarded, and Add appends here, unlike the
        /// Insert(0) used in AddLog.
        /// </summary>
        private void InitItems()
        {
            List<LogItem> list = Log.Query(500);
            Dictionary<string, AlarmItem> dict = new Dictionary<string, AlarmItem>();
            foreach (LogItem logItem in list)
            {
                if (logItem.Type == LogType.Inner)
                {
                    continue;
                }
                if (logItem.Type == LogType.Reset)
                {
                    if (!dict.ContainsKey(logItem.StateId))
                    {
                        AlarmItem alarm = new AlarmItem();
                        alarm.Text = logItem.Text;
                        alarm.StateID = logItem.StateId;
                        alarm.DeleteTime = logItem.CreateTime;
                        dict.Add(logItem.StateId, alarm);
                        continue;
                    }
                    continue;
                }
                if (logItem.Type == LogType.Status)
                {
                    if (!FilterFlag(logItem.Flag))
                    {
                        continue;
                    }
                    if (dict.ContainsKey(logItem.StateId))
                    {
                        AlarmItem alarm = dict[logItem.StateId];
                        dict.Remove(logItem.StateId);
                        alarm.Flag = logItem.Flag;
                        alarm.Text = logItem.Text;
                        alarm.CreateTime = logItem.CreateTime;
                        this.HistoryAlarms.Add(alarm);
                        continue;
                    }
                    // A Status item with no buffered Reset becomes a current alarm only when
                    // IsHistory is false; otherwise it is skipped.
                    if(!logItem.IsHistory)
                    {
                        AlarmItem alarm = new AlarmItem();
                        alarm.Flag = logItem.Flag;
                        alarm.Text = logItem.Text;
                        alarm.StateID = logItem.StateId;
                        alarm.CreateTime = logItem.CreateTime;
                        this.CurrentAlarms.Add(alarm);
                        continue;
                    }
                    continue;
                }
                continue;
            }
        }
    }

    /// <summary>
    /// The setters are internal, so only code in this assembly can fill an item. Each setter raises
    /// PropertyChanged even when the new value equals the old one, and every field starts as an
    /// empty string.
    /// </summary>
    public class AlarmItem : INotifyPropertyChanged
    {
        private string flag = string.Empty;
        private string text = string.Empty;
        private string stateID = string.Empty;
        private string createTime = String.Empty;
        private string deleteTime = String.Empty;

        public string Flag
        {
            get { return flag; }
            internal set
            {
                flag = value;
                OnPropertyChanged("Flag");
            }
        }
        public string Text
        {
            get { return text; }
            internal set
            {
                text = value;
                OnPropertyChanged("Text");
            }
        }
        public string StateID
        {
            get { return stateID; }
            internal set
            {
                stateID = value;
                OnPropertyChanged("StateID");
            }
        }
        public string CreateTime
        {
            get
            {
                return createTime;
            }
            internal set
            {
                createTime = value;
                OnPropertyChanged("CreateTime");
            }
        }
        public string DeleteTime
        {
            get
            {
                return deleteTime;
            }
            internal set
            {
                deleteTime = value;
                OnPropertyChanged("DeleteTime");
            }
        }

        #region INotifyPropertyChanged 成员

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
