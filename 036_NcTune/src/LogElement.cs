namespace NcTune
{
    using System.ComponentModel;
    using Bravevia.Phoenix.Framework;
    using Bravevia.Phoenix.LogService;

    /// <summary>
    /// 用于Log窗口表格显示
    /// </summary>
    public class LogElement : INotifyPropertyChanged
    {
        /// <summary>
        /// Flat copy of a LogItem for a grid row.
        /// </summary>
        public bool IsHistoryLog {get;set;}
        /// <summary>
        /// Gets or sets the datetime.
        /// </summary>
        /// <value>The datetime.</value>
        public string CreateTime { get; set; }
        
        /// <summary>
        /// Gets or sets the flag.
        /// </summary>
        /// <value>The flag.</value>
        public string Flag { get; set; }

        public LogType Type { get; set; }

        public string StateId { get; set; }
        /// <summary>
        /// Gets or sets the source.
        /// </summary>
        /// <value>The source.</value>
        public string Source { get; set; }
        
        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        public string Text { get; set; }

        public LogElement()
        {
            // Empty strings let bound cells show blanks. IsHistoryLog stays false.
            CreateTime = string.Empty;
            Flag = string.Empty;
            Type = default(LogType);
            StateId = string.Empty;
            Source = string.Empty;
            Text = string.Empty;
        }

        public LogElement(LogItem item)
        {
            CreateTime = item.CreateTime;
            IsHistoryLog = item.IsHistory;
            Flag = item.Flag;
            Type = item.Type;
            StateId = item.StateId;
            Source = item.Source;
            // The text is converted once here, so a later unit change does not update existing
            // rows.
            Text = UnitService.MetricToSLU_Msg(item.Text);
        }

        /// <summary>
        /// The setters never call this; callers raise changes themselves.
        /// </summary>
        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); 
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
