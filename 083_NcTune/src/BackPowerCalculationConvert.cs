/*
 * A WPF value converter that maps a bound number to its logarithm in the base given as
 * ConverterParameter, and maps it back by raising that base to the number. Both directions parse
 * the value and the parameter from their ToString text. They return double.NaN instead of throwing
 * when either one is null or cannot be parsed, and log a warning when parsing fails.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;
using Bravevia.Phoenix.LogService;

namespace NcTune
{
    #region 底数转换器
    /// <summary>
    /// 底数转换器
    /// </summary>
    [ValueConversion(typeof(Object), typeof(double))]
    public class BackPowerCalculationConvert : IValueConverter
    {
        /// <summary>
        /// 转换 对数转换
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter">底数</param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null bound value gives NaN without writing a log entry.
            if (value == null)
                return double.NaN;

            if (parameter == null)
            {
                return double.NaN;
            }

            double backNumber;
            // The parameter is parsed from its text, so a XAML literal such as "10" works as well
            // as a boxed double; this TryParse overload uses the current thread culture, not the
            // culture argument.
            if (!double.TryParse(parameter.ToString(), out backNumber))
            {
                Log.Warning("PowerClculationConvert：ConvertParameter 值数据不正确！应为double类型！");
                return double.NaN;
            }

            double pow;
            if (!double.TryParse(value.ToString(), out pow))
            {
                Log.Warning("PowerClculationConvert：Value 值数据不正确！应为double类型！");
                return double.NaN;
            }

            // For value 1000 and parameter 10 the result is 3; value 0 gives negative infinity,
            // and a negative value or a base of 1 gives NaN.
            return Math.Log(pow, backNumber);
        }

        /// <summary>
        /// 反方向转换，幂函数
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unlike Convert, the null-parameter case is checked before the value and is logged.
            if (parameter == null)
            {
                Log.Warning("PowerClculationConvert：底数为null, 请检查！设置底数是ConvertParameter！");
                return double.NaN;
            }

            if (value == null)
            {
                return double.NaN;
            }

            double backNumber;
            if (!double.TryParse(parameter.ToString(), out backNumber))
            {
                Log.Warning("PowerClculationConvert：ConvertParameter 值数据不正确！应为double类型！");
                return double.NaN;
            }

            double pow;
            if (!double.TryParse(value.ToString(), out pow))
            {
                Log.Warning("PowerClculationConvert：Value 值数据不正确！应为double类型！");
                return double.NaN;
            }

            // This inverts Convert: parameter 10 and value 3 give 1000, so a positive source value
            // makes the round trip intact.
            return Math.Pow(backNumber, pow);
        }
    }
    #endregion
}
