/*
 * Holds an ID, a name and a string value for one device. Only Value raises PropertyChanged, so
 * bindings refresh when the value is written but not when ID or Name change.
 */
using System.ComponentModel;

namespace SystemFunction
{
    public class DeviceInfo : INotifyPropertyChanged
    {
        public string ID { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;

        private string _value = string.Empty;
        public string Value
        {
            get { return _value; }
            set
            {
                // The event fires on every assignment, even when the new string equals the old
                // one.
                _value = value;
                NotifyPropertyChanged("Value");
            }
        }

        #region INotifyPropertyChanged 成员
        public event PropertyChangedEventHandler PropertyChanged;
        protected void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
    }
}
