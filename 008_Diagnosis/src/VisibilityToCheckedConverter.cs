/*
 * Converts between Visibility and a checked bool: only Visible maps to true, and false maps back
 * to Collapsed, never Hidden. Any non-Visibility or non-bool value throws on the cast.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Diagnosis
{
    public class VisibilityToCheckedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (Visibility)value == Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (bool)value ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
