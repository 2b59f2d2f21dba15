/*
 * Axis data transform that clamps values above MaxValue to MaxValue in both directions and passes
 * all others through. Example: with MaxValue 100, 150 maps to 100 and 80 stays 80. The default of
 * double.MaxValue leaves values unchanged.
 */
using System.Windows;
using Bravevia.Phoenix.UI.Controls;

namespace Diagnosis
{
    /// <summary>
    /// 〈设置数据并转换绘制到指定的图形(曲线)
    /// 〉
    /// </summary>
    public class MaxThresholdDataTransform : DataTransform
    {
        public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register("MaxValue", typeof(double), typeof(MaxThresholdDataTransform), new PropertyMetadata(double.MaxValue));

        public double MaxValue
        {
            get => (double)GetValue(MaxValueProperty);
            set => SetValue(MaxValueProperty, value);
        }
        public MaxThresholdDataTransform()
            : this(double.MaxValue)
        {
        }

        /// <summary>
        /// The base Range is set from the constructor argument; setting MaxValue later changes only
        /// the clamp applied here.
        /// </summary>
        public MaxThresholdDataTransform(double maxValue)
            : base(new Range(double.MinValue, maxValue))
        {
            MaxValue = maxValue;
        }

        public override double DataToPlot(double dataValue)
        {
            if (dataValue > MaxValue)
                return MaxValue;
            return dataValue;
        }

        public override double PlotToData(double plotValue)
        {
            if (plotValue > MaxValue)
                return MaxValue;
            return plotValue;
        }
    }
}
