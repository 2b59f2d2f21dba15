/*
 * Maps a bool to Visibility for WPF bindings: true shows the element and false collapses it so it
 * takes no layout space. Converting back gives true only for Visible, so Hidden also becomes
 * false.
 */
using System;
using System.Windows;

namespace Toc.Project.AddIn
{
    [System.Windows.Data.ValueConversion(typeof(bool), typeof(object))]
    public class BoolToVisibilityConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (bool)value ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ((Visibility)value) == Visibility.Visible;
        }
    }
}
