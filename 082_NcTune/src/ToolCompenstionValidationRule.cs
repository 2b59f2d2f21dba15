/*
 * Checks a grid cell's input in three steps. First comes the parameter's own ApplyCheck, found
 * through the shared view model by Flag. Then the text must parse as a double, and finally the
 * value must lie between -99999 and 99999 inclusive. For example, "100000" parses but fails the
 * range step, while "abc" fails at parsing.
 */
using System.Windows.Controls;
using System.Globalization;
using System.Windows;

namespace NcTune
{
    public class ToolCompenstionValidationRule : ValidationRule
    {
        public string Flag
        {
            get;
            set;
        }

        public override System.Windows.Controls.ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // Flag must be one of the row's keys. Otherwise the indexer throws.
            var param = InnerToolCompensationsViewModel.Instance.CurrentItem.Items[Flag];
            string hint = null;
            if (!param.ApplyCheck(value, ref hint))
                return new System.Windows.Controls.ValidationResult(false, hint);
            double doubleResult = 0;
            if (!double.TryParse((value.ToString()), out doubleResult))
                return new System.Windows.Controls.ValidationResult(false, ICSharpCode.Core.ResourceService.GetString("NcTune.Parameter.TypeMismatch"));
            // Both format arguments are 99999, for the message's range bounds.
            if(doubleResult<-99999||doubleResult>99999)
                return new System.Windows.Controls.ValidationResult(false,string.Format(ICSharpCode.Core.ResourceService.GetString("NcTune.Parameter.ParamInputRange"), 99999, 99999));
            return System.Windows.Controls.ValidationResult.ValidResult;
        }
    }
}
