/*
 * Holds two pieces used by parameter bindings. The first is a converter that returns its input
 * unchanged in both directions. The second is a validation rule that hands the entered value to
 * the currently selected parameter for checking.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace NcTune
{
    /// <summary>
    /// 布尔值转换器
    /// </summary>
    [ValueConversion(typeof(object), typeof(bool))]
    public class BoolConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        #endregion
    }

    /// <summary>
    /// 参数验证
    /// </summary>
    public class ParameterValidationRule : System.Windows.Controls.ValidationRule
    {
        /// <summary>
        /// 参数数值验证
        /// </summary>
        /// <param name="value"></param>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        public override System.Windows.Controls.ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            //获取选择的值
            var ent = ParameterViewModel.Instance.SelectedItem;

            //获取验证错误提示信息
            string errorMessage = null;

            // The check runs on ParameterViewModel.Instance.SelectedItem, so a selected item must
            // exist when validation runs. ApplyCheck fills errorMessage through ref, and that text
            // becomes the error reported for the binding.
            if (!ent.ApplyCheck(value, ref errorMessage))
            {
                return new System.Windows.Controls.ValidationResult(false, errorMessage);
            }
            else
            {
                return ValidationResult.ValidResult;
            }
        }
    }
}
