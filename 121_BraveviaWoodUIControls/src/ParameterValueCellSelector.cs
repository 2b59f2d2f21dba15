/*
 * Chooses a cell template for a ParameterContext by testing, in order, a non-blank Editor, then
 * the value type, and for doubles and strings the displayed value itself. A test succeeds only
 * when its template is set, so an unset template lets the item fall through to later tests.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Text.RegularExpressions;

namespace Bravevia.Wood.UI.Controls
{
    public class ParameterValueCellSelector : DataTemplateSelector
    {
        public DataTemplate DoubleTypeTemplate { get; set; }
        public DataTemplate IntTypeTemplate { get; set; }
        public DataTemplate TextTypeTemplate { get; set; }
        public DataTemplate ColorTypeTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item == null) return base.SelectTemplate(item, container);
            ParameterContext param = item as ParameterContext;

            if (!string.IsNullOrWhiteSpace(param.Editor) && ColorTypeTemplate != null)
                return ColorTypeTemplate;

            if (param.ValueType == typeof(System.Boolean) && TextTypeTemplate != null) return TextTypeTemplate;
            if (param.ValueType == typeof(int) && IntTypeTemplate != null) return IntTypeTemplate;
            if (param.ValueType == typeof(double) && DoubleTypeTemplate != null)
            {
                object v = param.DisplayValue;
                if (v == null) return base.SelectTemplate(item, container);
                // A display text containing a dot, such as "3.5", picks the double template, while
                // "3" picks IntTypeTemplate.
                if (v.ToString().Contains(".")) return DoubleTypeTemplate;
                return IntTypeTemplate;
            }
            if (typeof(System.Enum).IsAssignableFrom(param.ValueType) && IntTypeTemplate != null) return IntTypeTemplate;
            if (param.ValueType == typeof(string) && TextTypeTemplate != null)
            {
                string value = param.DisplayValue as string;
                if (string.IsNullOrWhiteSpace(value)) return TextTypeTemplate;

                bool isText = false;
                foreach (char temp in value)
                {
                    Regex rex = new Regex(@"^[\u4e00-\u9fbb]$");
                    if (rex.IsMatch(temp.ToString()))
                    {
                        isText = true;
                        break;
                    }
                }

                if (isText) return TextTypeTemplate;
                else return IntTypeTemplate;
            }

            return base.SelectTemplate(item, container);
        }
    }
}
