namespace NcTune
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using GalaSoft.MvvmLight;
    using Bravevia.Phoenix.LogService;

    /// <summary>
    /// Rows of the log pad: the product log's recent entries and every new one, newest first. Inner (program
    /// internal) entries are shown only with IsShowOther.
    /// </summary>
    public class LogViewModel : ViewModelBase, IDisposable
    {
        const int MaxCount = 500;

        public LogViewModel()
        {
            LogCollection = new ObservableCollection<LogElement>();
        }

        public ObservableCollection<LogElement> LogCollection { get; private set; }

        public bool IsShowOther { get; set; }

        /// <summary>The window the detail box is shown over.</summary>
        public Window OwnerWindow { get; set; }

        public void IniteLogCollection()
        {
            UninitLogCollection();
            LogCollection.Clear();
            foreach (LogItem item in Log.Query(MaxCount).Where(Shown))
                LogCollection.Add(new LogElement(item));
            Log.LogItemCallBack += OnLogItem;
        }

        public void UninitLogCollection()
        {
            Log.LogItemCallBack -= OnLogItem;
        }

        /// <summary>The entry's full text in a box over the owner window.</summary>
        public void ShowDetail(LogElement element)
        {
            if (element == null)
                return;
            string message = string.Format("{0}  {1}  {2}\n\n{3}", element.CreateTime, element.Type, element.Source, element.Text);
            if (OwnerWindow != null)
                MessageBox.Show(OwnerWindow, message, element.Flag);
            else
                MessageBox.Show(message, element.Flag);
        }

        public void Dispose()
        {
            UninitLogCollection();
            LogCollection.Clear();
        }

        bool Shown(LogItem item)
        {
            return IsShowOther || item.Type != LogType.Inner;
        }

        /// <summary>Log entries may come from any thread; rows are added on the UI thread.</summary>
        void OnLogItem(LogItem item)
        {
            if (!Shown(item))
                return;
            Action add = () =>
            {
                LogCollection.Insert(0, new LogElement(item));
                while (LogCollection.Count > MaxCount)
                    LogCollection.RemoveAt(LogCollection.Count - 1);
            };
            var dispatcher = Application.Current == null ? null : Application.Current.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
                add();
            else
                dispatcher.BeginInvoke(add);
        }
    }
}
