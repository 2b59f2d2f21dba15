/*
 * Holds one measurement row: a nominal value, positive and negative values, and a 1-based index.
 * The values can also be read and written by name through the string indexer. GetUnit gives "mm"
 * for "Nominal" and "um" for every other name. The auto-properties do not raise PropertyChanged
 * themselves; callers raise it through the public OnPropertyChanged.
 */
using System;
using System.ComponentModel;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 测量项
    /// </summary>
    [Serializable()] //表示此类可能被序列组化
    public class MeasureMent : INotifyPropertyChanged
    {
        /// <summary>
        /// 测量标称
        /// </summary>
        public double Nominal
        {
            get; set;
        }

        /// <summary>
        /// 正值
        /// </summary>
        public double Positive
        {
            get; set;
        }

        /// <summary>
        /// 负值
        /// </summary>
        public double Negative
        {
            get; set;
        }

        /// <summary>
        /// 编号
        /// </summary>
        public int Index
        {
            get; set;
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="nominal">标称值</param>
        /// <param name="index">编号</param>
        public MeasureMent(double nominal, int index) {
            // The stored index is one-based: an index argument of 0 becomes Index 1.
            Index = index + 1;
            Nominal = nominal;
            Positive = 0;
            Negative = 0;
        }
        public void GetUnit(string name, ref string unit) {
            // Any name other than "Nominal", including unknown names, gets "um".
            if (name == "Nominal")
            {
                unit = "mm";
            }
            else
            {
                unit = "um";
            }

        }
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="index">编号</param>
        public MeasureMent(int index) {
            Index = index + 1;
            // This constructor uses NaN to mark all three values as not yet measured, whereas the
            // other constructor uses zeros for Positive and Negative.
            Nominal = double.NaN;
            Positive = double.NaN;
            Negative = double.NaN;
        }
        /// <summary>
        /// 访问器 Accessor 一个 double值
        /// </summary>
        /// <param name="name">名称 </param>
        /// <returns>返回值</returns>
        public double this[string name]
        {
            get
            {
                switch (name)
                {
                    case "Nominal":
                        return Nominal;
                    case "Positive":
                        return Positive;
                    case "Negative":
                        return Negative;
                    // An unknown name reads as NaN, and the setter silently ignores unknown names.
                    default:
                        return double.NaN;
                }
            }
            set
            {
                switch (name)
                {
                    case "Nominal":
                        Nominal = value;
                        break;
                    case "Positive":
                        Positive = value;
                        break;
                    case "Negative":
                        Negative = value;
                        break;
                }
            }
        }
        /// <summary>
        /// 属性改变通知 
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 具体属性通知处理 
        /// </summary>
        /// <param name="propertyName">属性名称</param>
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

}
