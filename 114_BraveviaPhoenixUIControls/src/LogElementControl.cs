using System;
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 日志元素控件
    /// </summary>
    public class LogElementControl : ContentControl
    {
        /// <summary>
        /// 日志创建时间
        /// </summary>
        public string LogCreateTime
        {
            // CreateTime is copied as given, with no formatting here.
            get { return (string)GetValue(LogCreateTimeProperty); }
            set { SetValue(LogCreateTimeProperty, value); }
        }
        /// <summary>
        /// Identifies the LogCreateTime avalon dependency property.
        /// </summary>
        public static readonly DependencyProperty LogCreateTimeProperty =
            DependencyProperty.Register("LogCreateTime", typeof(string), typeof(LogElementControl));

        /// <summary>
        /// 日志标识
        /// </summary>
        public string LogFlag
        {
            get { return (string)GetValue(LogFlagProperty); }
            set { SetValue(LogFlagProperty, value); }
        }
        /// <summary>
        /// Identifies the LogFlag avalon dependency property.
        /// </summary>
        public static readonly DependencyProperty LogFlagProperty =
            DependencyProperty.Register("LogFlag", typeof(string), typeof(LogElementControl));

        /// <summary>
        /// 日志类型
        /// </summary>
        public LogType LogType
        {
            // With no value set, this returns default(LogType), so the cast never sees null.
            get { return (LogType)GetValue(LogTypeProperty); }
            set { SetValue(LogTypeProperty, value); }
        }
        /// <summary>
        /// Identifies the LogType avalon dependency property.
        /// </summary>
        public static readonly DependencyProperty LogTypeProperty =
            DependencyProperty.Register("LogType", typeof(LogType), typeof(LogElementControl));

        /// <summary>
        /// 状态标识
        /// </summary>
        public string LogStateID
        {
            get { return (string)GetValue(LogStateIDProperty); }
            set { SetValue(LogStateIDProperty, value); }
        }
        /// <summary>
        /// Identifies the LogStateID avalon dependency property.
        /// </summary>
        public static readonly DependencyProperty LogStateIDProperty =
            DependencyProperty.Register("LogStateID", typeof(string), typeof(LogElementControl));

        /// <summary>
        /// 日志文本
        /// </summary>
        public string LogText
        {
            get { return (string)GetValue(LogTextProperty); }
            set { SetValue(LogTextProperty, value); }
        }
        /// <summary>
        /// Identifies the LogText avalon dependency property.
        /// </summary>
        public static readonly DependencyProperty LogTextProperty =
            DependencyProperty.Register("LogText", typeof(string), typeof(LogElementControl));

        /// <summary>
        /// 日志来源
        /// </summary>
        public string LogSource
        {
            get { return (string)GetValue(LogSourceProperty); }
            set { SetValue(LogSourceProperty, value); }
        }
        /// <summary>
        /// Identifies the LogSource avalon dependency property.
        /// </summary>
        public static readonly DependencyProperty LogSourceProperty =
            DependencyProperty.Register("LogSource", typeof(string), typeof(LogElementControl));

        /// <summary>
        /// Copies a LogElement's fields into dependency properties that templates can bind to. This
        /// happens only when Content is replaced, so later edits to the same LogElement are not
        /// picked up here. Content of another type leaves the previous values in place. LogStateID
        /// is never set from the element.
        /// </summary>
        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);

            LogElement item = newContent as LogElement;
            if (item == null)
                return;

            this.LogCreateTime = item.CreateTime;
            this.LogFlag = item.Flag;
            this.LogType = item.Type;
            this.LogText = item.Text;
            this.LogSource = item.Source;
        }
    }
}
