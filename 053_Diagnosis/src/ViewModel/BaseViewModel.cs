/*
 * Base for view models that raises PropertyChanged through NotifyPropertyChanged, so bound views
 * refresh when a subclass passes the changed property's name.
 */
using System.ComponentModel;

namespace Diagnosis.ViewModel
{
    /// <summary>
    /// 公共视图模型
    /// </summary>
    public  abstract class BaseViewModel :INotifyPropertyChanged
    {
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
