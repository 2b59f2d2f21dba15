/*
 * Observable axis record: Name and IsAxisEnable raise PropertyChanged only when the value actually
 * changes, while ID and the channel indices never notify.
 */
using System.ComponentModel;
using NcConfig;
using Axes.Constants;
using GalaSoft.MvvmLight;

namespace Machine

{
    public class Axis : INotifyPropertyChanged
    {
        /// <summary>
        /// 轴名
        /// </summary>
        private string name = "";

        public string Name
        {
            get { return name; }
            set
            {
                if (name == value) return;
                var oldVal = name;
                name = value;
                // Name changes carry both the new and previous values, so listeners also receive
                // the old name.
                PropertyChanged?.Invoke(this, new AxisNamePropertyChangedEventArgs("Name", value, oldVal));
            }
        }

        /// <summary>
        /// 是否使能 
        /// true 使能 支持运动
        /// false 不使能 不支持运动
        /// </summary>
        private bool isAxisEnable;

        public bool IsAxisEnable
        {
            get { return isAxisEnable; }
            set
            {
                if (isAxisEnable == value) return;
                isAxisEnable = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsAxisEnable"));
            }
        }

        public int ID { get; set; }
        public int ChIndex { get; set; }
        public int ChStartIndex { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;

        public Axis() { }

        /// <summary>
        /// 拷贝构造
        /// </summary>
        public Axis(Axis axis)
        {
            // Copies through the setters, but the new object has no subscribers yet, so no events
            // fire; a null argument throws.
            this.Name = axis.Name;
            this.IsAxisEnable = axis.IsAxisEnable;
            this.ID = axis.ID;
            this.ChIndex = axis.ChIndex;
            this.ChStartIndex = axis.ChStartIndex;
        }
    }

}
