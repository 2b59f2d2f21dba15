/*
 * Turns a bound Color into a RadialGradientBrush: the color fills the brush out to 98.2% of its
 * radius and then blends into a fixed opaque color at the edge.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Bravevia.Phoenix.UI.Controls
{
    public class BackgroundColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound value must be a Color, because the unboxing cast fails for any other type.
            Color color = (Color)value;
            RadialGradientBrush brush = new RadialGradientBrush();
            GradientStop stop1 = new GradientStop();
            stop1.Offset = 0.982;
            stop1.Color = color;
            GradientStop stop2 = new GradientStop();
            stop2.Offset = 1.0;
            stop2.Color = Color.FromArgb(255, 175, 178, 176);
            brush.GradientStops.Add(stop1);
            brush.GradientStops.Add(stop2);
            return brush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
