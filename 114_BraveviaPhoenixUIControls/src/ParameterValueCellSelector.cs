/*
 * Picks a cell template for a ParameterContext from its Editor and ValueType, and for doubles and
 * strings from the text of its DisplayValue. A branch is entered only when its first template is
 * set; otherwise the later checks are tried, and the default selection ends the chain.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Text.RegularExpressions;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 参数模板内部选择器
    /// </summary>
    public class ParameterValueCellSelector : DataTemplateSelector
    {
        public DataTemplate DoubleTypeTemplate { get; set; }
        public DataTemplate IntTypeTemplate { get; set; }
        public DataTemplate TextTypeTemplate { get; set; }
        public DataTemplate ColorTypeTemplate { get; set; }
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // A non-null item must be a ParameterContext, since context is used without a null
            // check.
            if (item == null) { return base.SelectTemplate(item, container); }

            ParameterContext context = item as ParameterContext;
            // When ColorTypeTemplate is set, any Editor value takes precedence over the value
            // type.
            if (!string.IsNullOrWhiteSpace(context.Editor) && ColorTypeTemplate != null) { return ColorTypeTemplate; }

            if (context.ValueType == typeof(bool) && TextTypeTemplate != null)
            {
                return TextTypeTemplate;
            }
            else if (context.ValueType == typeof(int) && IntTypeTemplate != null)
            {
                return IntTypeTemplate;
            }
            else if (context.ValueType == typeof(double) && DoubleTypeTemplate != null)
            {
                object result = context.DisplayValue;
                if (result == null) { return base.SelectTemplate(item, container); }
                // The choice depends on the displayed text: "2.5" selects DoubleTypeTemplate,
                // while "2" selects IntTypeTemplate, which may be null here.
                if (result.ToString().Contains(".")) { return DoubleTypeTemplate; }
                else { return IntTypeTemplate; }
            }
            else if (typeof(Enum).IsAssignableFrom(context.ValueType) && IntTypeTemplate != null)
            {
                return IntTypeTemplate;
            }
            else if (context.ValueType == typeof(string) && TextTypeTemplate != null)
            {
                string result = context.DisplayValue as string;
                // Blank text uses the text template.
                if (string.IsNullOrWhiteSpace(result)) { return TextTypeTemplate; }
                bool hasCn = false;

                foreach (var ch in result)
                {
                    // Text containing at least one character in the pattern's range uses
                    // TextTypeTemplate; any other text, such as "abc" or "12", uses
                    // IntTypeTemplate.
                    Regex reg = new Regex("^[一-龻]$");

                    if (reg.IsMatch(ch.ToString()))
                    {
                        hasCn = true;
                        break;
                    }
                }

                if (hasCn) { return TextTypeTemplate; }
                else { return IntTypeTemplate; }
            }
            else { return base.SelectTemplate(item, container); }
        }
    }
}
