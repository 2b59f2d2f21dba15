/*
 * Formats a number for display after converting it with UnitService.MetricToSLU from "mm", and
 * reads text back through UnitService.MetricFromSLU. GPathParser separately checks whether a path
 * string starts with either of two framework prefixes and strips it.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.UI.Interactions
{
    [ValueConversion(typeof(double), typeof(string))]
    public class SLUConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
                              object parameter, CultureInfo culture)
        {
            // Null, unparsable or NaN input, and any exception from UnitService, all yield an
            // empty string; parsing uses the thread's current culture, not the culture argument.
            try
            {
                if (value == null)
                    return string.Empty;
                double metricValue;
                if (double.TryParse(value.ToString(), out metricValue) == false)
                {
                    return string.Empty;
                }
                if (double.IsNaN(metricValue))
                {
                    return string.Empty;
                }
                // The converter parameter sets the number of decimals, default 3; when UnitSystem
                // is not 0, one more is shown, so parameter "2" gives format "f2" or "f3".
                int point = 3;
                int iparm;
                if (parameter != null && Int32.TryParse(parameter.ToString(), out iparm))
                {
                    point = iparm;
                }
                double sluValue = UnitService.MetricToSLU(metricValue, "mm");
                return sluValue.ToString("f" + (UnitService.UnitSystem == 0 ? point : point + 1).ToString());
            }
            catch
            {
                return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType,
                                  object parameter, CultureInfo culture)
        {
            // Returns null for null or unparsable text and otherwise the double from MetricFromSLU
            // with "mm"; exceptions thrown there are not caught.
            if (value == null)
                return null;
            double metricValue;
            if (double.TryParse(value.ToString(), out metricValue) == false)
            {
                return null;
            }
            double sluValue = UnitService.MetricFromSLU(metricValue, "mm");
            return sluValue;
        }
    }

    class GPathParser
    {
        public static bool IsGPath(string path)
        {
            if (path.StartsWith(global::Bravevia.Phoenix.Framework.Phoenix.Prefix_G))
            {
                return true;
            }
            if (path.StartsWith(global::Bravevia.Phoenix.Framework.Phoenix.Prefix_Sharp))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Prefix_G is checked first, so it wins if a path starts with both; a path with neither
        /// prefix gives an empty string, and a null path throws in StartsWith.
        /// </summary>
        public static string GetGPath(string path)
        {
            if (path.StartsWith(global::Bravevia.Phoenix.Framework.Phoenix.Prefix_G))
            {
                return path.Substring(global::Bravevia.Phoenix.Framework.Phoenix.Prefix_G.Length);
            }
            if (path.StartsWith(global::Bravevia.Phoenix.Framework.Phoenix.Prefix_Sharp))
            {
                return path.Substring(global::Bravevia.Phoenix.Framework.Phoenix.Prefix_Sharp.Length);
            }
            return string.Empty;
        }
    }
}
