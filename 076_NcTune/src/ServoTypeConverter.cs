/*
 * Turns a ServoType name into localized display text by looking up the resource key
 * NcTune.BusAdjust.ServoType.<name>; null, and text that does not parse as a ServoType, pass
 * through unchanged.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using ICSharpCode.Core;
using Bravevia.Phoenix;
using Bravevia.Phoenix.MotionControl;
namespace NcTune
{
    public class ServoTypeConverter:IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return value;
           Bravevia.Phoenix.MotionControl.BusServo.ServoType servoType =Bravevia.Phoenix.MotionControl.BusServo.ServoType.INVALID;
            // Enum.TryParse also accepts numeric text, so a number parses too and looks up a key
            // built from its ToString.
            if (!Enum.TryParse(value.ToString(), out servoType))
                return value;
            return ResourceService.GetString( string.Format("NcTune.BusAdjust.ServoType.{0}", servoType.ToString()));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
