/*
 * Base for data objects that notify bound views of property changes: a setter calls
 * OnPropertyChanged with the property name, which raises PropertyChanged only when a handler is
 * attached.
 */
using System.ComponentModel;

namespace ServoDriverRS232
{
    /// <summary>
    /// 数据实体对象基类
    /// </summary>
    public class ModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 通知界面属性变化
        /// </summary>
        /// <param name="name">属性名</param>
        public void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
