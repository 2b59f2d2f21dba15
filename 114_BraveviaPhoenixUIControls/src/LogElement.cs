/*
 * Wraps one log record as a bindable row for the log list. Every property setter stores the value
 * and raises PropertyChanged with the property's name, so bound cells and the view's filter see
 * changes such as a row being marked as history. A row is built either empty, with Type INFO and
 * empty strings, or from a LogItem. For a LogItem, the text is passed through
 * UnitService.MetricToSLU_Msg before it is stored.
 */
using System;
using Bravevia.Phoenix.LogService;
using System.ComponentModel;
using Bravevia.Phoenix.Framework;
using System.Windows;

namespace Bravevia.Phoenix.UI.Controls
{
    public class LogElement: INotifyPropertyChanged
    {
        /// <summary>
        /// Set to true by LogViewManager.SetHistory when the row falls past the current-row limit
        /// or the list is cleared, and the manager's filter hides such rows unless history display
        /// is on. The default constructor leaves it false.
        /// </summary>
        private bool isHistoryLog;
        /// <summary>
        /// 表示改日志是否历史日志。
        /// </summary>
        public bool IsHistoryLog
        {
            get
            {
                return isHistoryLog;
            }
            set
            {
                isHistoryLog = value;
                OnPropertyChanged("IsHistoryLog");
            }
        }

        private string createTime = string.Empty;
        /// <summary>
        /// 表示该日志的创建时间。
        /// </summary>
        public string CreateTime
        {
            get
            {
                return createTime;
            }
            set
            {
                createTime = value;
                OnPropertyChanged("CreateTime");
            }
        }

        /// <summary>
        /// The manager compares this value with its display and default flag names, such as
        /// Information, Warning or Error. It therefore decides whether the row is collected and
        /// shown; Type plays no part in filtering.
        /// </summary>
        private string flag = string.Empty;
        /// <summary>
        /// 表示该日志的标志。
        /// </summary>
        public string Flag
        {
            get
            {
                return flag;
            }
            set
            {
                flag = value;
                OnPropertyChanged("Flag");
            }
        }

        private LogType type;
        /// <summary>
        /// 表示该日志的类型。
        /// </summary>
        public LogType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
                OnPropertyChanged("Type");
            }
        }

        private string stateId = string.Empty;
        /// <summary>
        /// 表示该日志隶属的日志组的标识符。
        /// </summary>
        public string StateId
        {
            get
            {
                return stateId;
            }
            set
            {
                stateId = value;
                OnPropertyChanged("StateId");
            }
        }

        private string source = string.Empty;
        /// <summary>
        /// 表示该日志所在的源方法位置。
        /// </summary>
        public string Source
        {
            get
            {
                return source;
            }
            set
            {
                source = value;
                OnPropertyChanged("Source");
            }
        }

        /// <summary>
        /// 表示该日志文本。
        /// </summary>
        private string text = string.Empty;
        /// <summary>
        /// The detail window shows this converted text, and the manager skips any item whose raw
        /// text is empty or whitespace, so stored rows never have blank source text.
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
                OnPropertyChanged("Text");
            }
        }

        /// <summary>
        /// 初始化日志记录元素。
        /// </summary>
        public LogElement()
        {
            CreateTime = string.Empty;
            Flag = string.Empty;
            Type = LogType.INFO;
            StateId = string.Empty;
            Source = string.Empty;
            Text = string.Empty;
        }

        /// <summary>
        /// 从一条日志记录构造一个日志元素对象。
        /// </summary>
        /// <param name="item"></param>
        public LogElement(LogItem item)
        {
            // Copies IsHistory as well, so records loaded from the log store can arrive already
            // marked as history.
            CreateTime = item.CreateTime;
            IsHistoryLog = item.IsHistory;
            Flag = item.Flag;
            Type = item.Type;
            StateId = item.StateId;
            Source = item.Source;
            // Only the text is transformed; every other field is taken as it is.
            this.Text = UnitService.MetricToSLU_Msg(item.Text);
        }

        /// <summary>
        /// 属性发生变化时的回调函数。
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 属性发生变化时的回调函数。
        /// </summary>
        /// <param name="propertyName">属性名称。</param>
        private void OnPropertyChanged(string propertyName)
        {
            // Skips raising when nobody has subscribed, which is always the case while the
            // constructors run, before the row can be bound.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
