/*
 * Checks a value against the parameter built from the Path property, and treats a blank path, or
 * an entity that cannot be created, as valid.
 */
using System.Globalization;
using System.Windows.Controls;
using Bravevia.Phoenix.Framework;

namespace NcTune
{
    public class ParameterButtonValidationRule : ValidationRule
    {
        public string Path { get; set; }
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if (string.IsNullOrWhiteSpace(Path))
                return ValidationResult.ValidResult;
            var parameter = GroupParameterEntity.Create(Path);
            if (parameter == null)
                return ValidationResult.ValidResult;
            string result = null;
            // A rejection message is passed through UnitService.MetricToSLU_Msg before it is
            // returned.
            if (!parameter.ApplyCheck(value, ref result))
                return new ValidationResult(false, UnitService.MetricToSLU_Msg(result));
            return ValidationResult.ValidResult;
        }
    }
}
