/*
 * Evaluates the converter parameter as a DataTable.Compute expression after putting the bound
 * value in place of "$VALUE". It returns the numeric result rounded to three decimals, or null for
 * a null value or parameter or a non-numeric result; ConvertBack returns the value unchanged.
 */
using System;
using System.Data;
using System.Windows.Data;

namespace Bravevia.Phoenix.UI.Interactions
{
    public class MathConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            if (parameter == null)
            {
                return null;
            }
            var data = parameter.ToString();
            // Invariant formatting keeps the decimal point as '.', which Compute's expression
            // syntax expects; e.g. parameter "$VALUE*2" with 1.25 becomes "1.25*2" and returns
            // 2.5.
            data = data.Replace("$VALUE", System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));

            DataTable dataTable = new DataTable();
            var res = dataTable.Compute(data, "");
            if (res != null)
            {
                double resValue=0d;

                if(double.TryParse(res.ToString(),out  resValue))
                    return Math.Round(resValue, 3);
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
