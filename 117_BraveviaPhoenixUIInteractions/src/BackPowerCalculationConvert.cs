/*
 * Converts a number to its logarithm in the base given by the converter parameter, and converts
 * back by raising that base to the bound value, so the two directions undo each other. Both
 * directions read value and parameter through ToString and double.TryParse, and return double.NaN
 * instead of throwing when either is null or won't parse.
 */
using System;
using System.Windows.Data;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Interactions.Properties;

namespace Bravevia.Phoenix.UI.Interactions
{
    /// <summary>
    /// 反向求指数转换器
    /// </summary>
    [ValueConversion(typeof(object), typeof(double))]
    public class BackPowerCalculationConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value or parameter yields NaN without a log entry; only parse failures are
            // logged.
            if (value == null)
                return double.NaN;

            if (parameter == null)
                return double.NaN;

            double dbBase;
            // This TryParse overload uses the current culture, not the culture argument, so the
            // decimal separator depends on the machine's locale.
            if (!double.TryParse(parameter.ToString(), out dbBase))
            {
                Log.Warning(Resources.PowerClculationConvertValueTypeError);
                return double.NaN;
            }

            double dbResult;
            if (!double.TryParse(value.ToString(), out dbResult))
            {
                Log.Warning(Resources.PowerClculationConvertValueTypeShouldBeDourble);
                return double.NaN;
            }

            // Example: value 100 with parameter "10" gives 2.
            return Math.Log(dbResult, dbBase);

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (parameter == null)
            {
                Log.Warning(Resources.PowerClculationConvertConvertParameterIsNull);
                return double.NaN;
            }

            if (value == null)
            {
                return double.NaN;
            }
            double dbBase;
            if (!double.TryParse(parameter.ToString(), out dbBase))
            {
                Log.Warning(Resources.PowerClculationConvertValueTypeError);
                return double.NaN;
            }

            double dbIndex;
            if (!double.TryParse(value.ToString(), out dbIndex))
            {
                Log.Warning(Resources.PowerClculationConvertValueTypeShouldBeDourble);
                return double.NaN;
            }
            // Example: value 2 with parameter "10" gives 100, the inverse of Convert.
            return Math.Pow(dbBase, dbIndex);
        }
    }
}
