/*
 * A validation rule that accepts any input whose text parses as a double and otherwise reports a
 * localized message naming the failure.
 */
using System.Globalization;
using System.Windows.Controls;
using ICSharpCode.Core;

namespace NcTune.QEC
{
    public class TypeRule : ValidationRule
    {
        #region 重写父类方法

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string result;
            try
            {
                // Only whether parsing succeeds matters, so the parsed value is not kept; a null
                // value throws here and lands in the general catch.
                double.Parse(value.ToString());
                return new ValidationResult(true, null);
            }
            catch (System.FormatException)
            {
                result = ResourceService.GetString("NcTune.QEC.TypeError");
            }
            catch (System.OverflowException)
            {
                result = ResourceService.GetString("NcTune.QEC.Overflow");
            }
            catch (System.Exception e)
            {
                result = "验证异常：" + e.Message;
            }

            return new ValidationResult(false, result);
        }

        #endregion
    }
}
