/*
 * Extension helpers that, when asked, pass a value to UnitService.MetricToSLU with the unit "mm"
 * and otherwise return it unchanged. The string form parses the text first.
 */
using System.Windows;
using System.Windows.Controls;

namespace Bravevia.Wood.UI.Controls
{
    public static class Extensions
    {
        public static double UnitConverter(this double d, bool convertUnit = true)
        {
            return convertUnit ? Phoenix.Framework.UnitService.MetricToSLU(d,"mm") : d;
        }

        public static string UnitConverter(this string str,bool convertUnit = true)
        {
            double d;
            // Text that does not parse as a double comes back untouched, and so does any input
            // when convertUnit is false.
            if(double.TryParse(str,out d) && convertUnit)
            {
                return UnitConverter(d, true).ToString();
            }else
            {
                return str;
            }
        }
    }
}
