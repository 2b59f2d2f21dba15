/*
 * Base for view models that raise INotifyPropertyChanged; subclasses call NotifyPropertyChanged
 * with the name of the property that changed.
 */
using System.ComponentModel;

namespace Diagnosis.ViewModel
{
    public abstract class BaseViewModel : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged

        /// <summary>
        /// 发生改变的事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 触发事件
        /// </summary>
        /// <param name="propertyName"></param>
        public void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null, so the call is skipped instead of throwing.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
