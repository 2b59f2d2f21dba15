/*
 * Holds one size task's dimensions and repeat counts, and raises change events so bound views
 * refresh. Each setter stores its value and raises PropertyChanged with its own name. Setting
 * Index also raises the static ItemChanged event, which is shared by every instance. The string
 * indexer reads any public property by name through reflection. Whether the task can start is
 * worked out from the counts, not stored.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace MultiFilesTask {
    [Serializable]
    public class SizeItem : INotifyPropertyChanged {
        public string this[string key] {
            get { 
                // Looks up a public property by the given name. An unknown name gives null and
                // falls through to an empty string, as does a property whose value is null.
                var prop = this.GetType()?.GetProperty(key);
                var value = prop?.GetValue(this, null);

                if(value != null)
                {
                    return value.ToString();
                }

                return "";
            }
        }

        private int index;
        public int Index {
            get { return index; }
            // Only Index also fires the class-wide ItemChanged, so one listener hears index
            // changes from every item.
            set { index = value; NotifyPropertyChanged(nameof(Index)); NotifyPropertyChanged(); }
        }

        private double length;
        public double Length {
            get { return length; }
            set { length = value; NotifyPropertyChanged(nameof(Length)); }
        }

        private double width;
        public double Width {
            get { return width; }
            set { width = value; NotifyPropertyChanged(nameof(Width)); }
        }

        private double thickness;
        public double Thickness {
            get { return thickness; }
            set { thickness = value; NotifyPropertyChanged(nameof(Thickness)); }
        }

        /// <summary>
        /// Defaults to 1, so a new item allows one run.
        /// </summary>
        private int totalTimes = 1;
        public int TotalTimes {
            get { return totalTimes; }
            set { totalTimes = value; NotifyPropertyChanged(nameof(TotalTimes)); }
        }

        private int processedTimes;
        public virtual int ProcessedTimes {
            get { return processedTimes; }
            set { processedTimes = value; NotifyPropertyChanged(nameof(ProcessedTimes)); }
        }

        //尺寸任务完成情况
        //false：未完成，true：已完成
        private bool  sendState;
        public bool SendState {
            get { return sendState; }
            set { sendState = value; NotifyPropertyChanged(nameof(SendState)); }
        }

        //当前是否可以开始尺寸任务
        //0：不可开始，1：可以开始
        private bool isEnableSend = true;
        public bool IsEnableSend {
            // Computed from the counts, not read from the stored field: TotalTimes 1 with
            // ProcessedTimes 0 gives true, and with ProcessedTimes 1 gives false.
            get { return TotalTimes > ProcessedTimes; }
            set { isEnableSend = value; NotifyPropertyChanged(nameof(IsEnableSend));}
        }

        //通知界面刷新事件
        [field:NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        protected void NotifyPropertyChanged(string info) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        //通知刷新界面DataGrid
        [field: NonSerialized]
        public static event EventHandler ItemChanged;
        protected void NotifyPropertyChanged() {
            if (ItemChanged != null) {
                ItemChanged(this, new EventArgs());
            }
        }

    }
}
