/*
 * Checks an edited cell: text that parses as a double between -1,000,000 and 1,000,000 passes,
 * anything else fails with a message. Every outcome also writes the shared view model's hasError
 * flag, so the most recent validation decides it.
 */
using System.Windows.Controls;
using System.Globalization;
using System;
namespace NcTune.AxesErrEditor
{
	public class AxesErrEditorValidationRule : ValidationRule
	{
		public override ValidationResult Validate(object value, CultureInfo cultureInfo)
		{
			double data = 0.0;
			if (!Double.TryParse(value.ToString(), out data))
			{
				AxesErrEditorViewModel.Instance.hasError = true;
				return new ValidationResult(false, "类型不匹配");
			}
			if (data < -1000000 || data > 1000000)
            {
                AxesErrEditorViewModel.Instance.hasError = true;
				return new ValidationResult(false, "输入数值超出范围");
            }
            AxesErrEditorViewModel.Instance.hasError = false;
			return ValidationResult.ValidResult;
		}
	}
}
