/*
 * Turns an integer colour value into an opaque SolidColorBrush, keeping only its red, green and
 * blue bytes. Null input, text that isn't an integer, or a value equal to CLR_TRANSPARENT give
 * Brushes.Transparent, and ConvertBack returns the value unchanged.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace Bravevia.Phoenix.UI.Interactions
{
    [ValueConversion(typeof(int), typeof(Brush))]
    public class ColorParameterConverter : IValueConverter
    {
        #region Fields

        private const int CLR_TRANSPARENT = 0x4000000;

        #endregion

        #region Public Methods

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                var colorParameter = CLR_TRANSPARENT;

                if (!int.TryParse(value.ToString(), out colorParameter) || colorParameter == CLR_TRANSPARENT)
                {
                    return Brushes.Transparent;
                }

                // FromArgb(int) reads the integer as 0xAARRGGBB; the alpha byte is then replaced
                // by 255, so 0x00FF0000 becomes opaque red.
                var colorValue = System.Drawing.Color.FromArgb(colorParameter);
                byte red, green, blue;
                red = colorValue.R;
                green = colorValue.G;
                blue = colorValue.B;
                return new SolidColorBrush(Color.FromArgb(255, red, green, blue));

            }
            else
            {
                return Brushes.Transparent;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
        #endregion
    }
}
