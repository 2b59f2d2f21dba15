/*
 * WPF validation rule that accepts only text parsing as a whole number from 0 to 10 inclusive;
 * anything else is invalid with an empty message.
 */
using System.Windows.Controls;
using System.Windows;
using NcConfig.LabelCutLigature;
using System.Globalization;

namespace NcConfig.LabelCutLigature
{
    public class CountValidationRules:ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            int returnValue;
            
            if (int.TryParse(value.ToString(), out returnValue))
            {
                // Both bounds are inclusive: "10" passes, while "11" and "-1" fall through to the
                // final return.
                if (returnValue >=0&&returnValue<=10)
                {
                    return ValidationResult.ValidResult;
                }
            }
        	else
        	{
            return new ValidationResult(false, "");

        	}
            return new ValidationResult(false,"");

        }
    }   
}
