using System.ComponentModel;
namespace MCodeConfig
{
    /// <summary>
    /// No setter raises PropertyChanged, so changes reach bindings only through OnPropertyChanged.
    /// MinV, MaxV and DefaultV are kept as strings and are not parsed or compared here.
    /// </summary>
    public class MCodeModViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// 描述列名
        /// </summary>
        public string FieldName { get; set; }
        /// <summary>
        /// 参数名称
        /// </summary>
        public string ParamName { get; set; }
        /// <summary>
        /// 地址分类
        /// </summary>
        public ClassifyFlag Classify { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string Addressing { get; set; }
        /// <summary>
        /// 默认值
        /// </summary>
        public string DefaultV { get; set; }
        /// <summary>
        /// 数据类型
        /// </summary>
        public DataTypeFlag DataType { get; set; }
        /// <summary>
        /// 读/写权限
        /// </summary>
        public string Permissions { get; set; }
        /// <summary>
        /// 最小值
        /// </summary>
        public string MinV { get; set; }
        /// <summary>
        /// 最大值
        /// </summary>
        public string MaxV { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string Describe { get; set; }
        /// <summary>
        /// 格式串（参数格式
        /// </summary>
        public string Format { get; set; }
        /// <summary>
        /// 检查串
        /// </summary>
        public string Check { get; set; }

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
            // The name passed must match a property name exactly, or bindings to that property are
            // not refreshed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
