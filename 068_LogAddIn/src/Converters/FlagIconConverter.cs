/*
 * Turns a log record's flag value into the brush resource used as its icon in a WPF binding. The
 * value's text is parsed into EFlagType, and each of the four handled flags looks up its own
 * application resource by key. Conversion runs in one direction only.
 */
using Log.AddIn.Helper;
using Log.AddIn.Model;
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Log.AddIn.Converters
{
    public class FlagIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Brush flagImage = null;

            EFlagType flagType = PublicFunction.EnumParse<EFlagType>(value.ToString());
            // A parsed flag that matches none of the cases skips the switch, so the binding
            // receives null.
            switch (flagType)
            {
                case EFlagType.Warning:
                    // TryFindResource gives null for a missing key, and the as-cast gives null for
                    // a resource that is not a Brush, so null can also reach the binding here.
                    flagImage = Application.Current.TryFindResource("Bravevia.Images.Warning") as Brush;
                    break;
                case EFlagType.Information:
                    flagImage = Application.Current.TryFindResource("Bravevia.Images.Information") as Brush;
                    break;
                case EFlagType.Error:
                    flagImage = Application.Current.TryFindResource("Bravevia.Images.Error") as Brush;
                    break;
                case EFlagType.Inner:
                    flagImage = Application.Current.TryFindResource("Bravevia.Images.Inner3") as Brush;
                    break;

            }
            return flagImage;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Binding.DoNothing tells WPF to leave the source unchanged, so nothing in the view
            // ever writes a flag back.
            return Binding.DoNothing;
        }
    }
}
