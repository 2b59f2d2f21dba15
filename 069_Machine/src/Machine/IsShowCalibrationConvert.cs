/*
 * Converts a boolean binding value to a WPF Visibility and back: true shows the element, and false
 * collapses it, so it takes no layout space.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Machine
{ 
    [ValueConversion(typeof(object), typeof(double))]
    public class IsShowCalibrationConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
                    System.Globalization.CultureInfo culture)
        {

            if ((bool)value == true)
                return Visibility.Visible;
            else
                return Visibility.Collapsed;
        }
        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Hidden and Collapsed both convert back to false.
            if ((Visibility)value == Visibility.Visible)
                return true;
            else
                return false;
        }
    }
}
