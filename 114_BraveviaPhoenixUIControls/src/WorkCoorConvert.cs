/*
 * Converts a bound WorkCoor array into a string array of the names G54 to G59, one entry per
 * element; any other value is returned unchanged.
 */
using System;
using System.Linq;
using System.Windows.Data;

namespace Bravevia.Phoenix.UI.Controls
{
    [Obsolete("已过时")]
    public class WorkCoorConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is WorkCoor[])
            {
                int count = (value as WorkCoor[]).Count();
                // The output array has the same length as the input, so positions in the two
                // arrays match.
                string[] retStr = new string[count];
                for (int i = 0; i < count; i++)
                {
                    switch ((value as WorkCoor[])[i])
                    {
                        case WorkCoor.G54:
                            retStr[i] = "G54";
                            break;
                        case WorkCoor.G55:
                            retStr[i] = "G55";
                            break;
                        case WorkCoor.G56:
                            retStr[i] = "G56";
                            break;
                        case WorkCoor.G57:
                            retStr[i] = "G57";
                            break;
                        case WorkCoor.G58:
                            retStr[i] = "G58";
                            break;
                        case WorkCoor.G59:
                            retStr[i] = "G59";
                            break;
                        // An unlisted value leaves its slot null; for example, {G54, unlisted}
                        // yields {"G54", null}.
                        default: continue;
                    }
                }
                return retStr;
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // This does not reverse Convert: it only unboxes a single value that is already a
            // WorkCoor and does not map a string back.
            return (WorkCoor)value;
        }
    }
}
