using System.ComponentModel;
namespace MCodeConfig
{
    /// <summary>
    /// The setters do not raise PropertyChanged. A caller that changes a property must call
    /// OnPropertyChanged with its name, or bound controls keep showing the old value.
    /// </summary>
    public class MCodeAddViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// M代码编号
        /// </summary>
        public int MCodeName { get; set; }

        /// <summary>
        /// M代码描述
        /// </summary>
        public string MCodeDescribe { get; set; }
        /// <summary>
        /// M代码地址
        /// </summary>
        public string MCodePath { get; set; }
        /// <summary>
        /// 设置值
        /// </summary>
        public string MCodeValue { get; set; }

        /// <summary>
        /// 属性变化的通知事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 出发通知事件
        /// </summary>
        /// <param name="propertyName"></param>
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
