/*
 * Turns a registration flag into localized display text for the function list.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.UI.Controls.Common.FunctionRegister
{
    /// <summary>
    /// 注册状态转换器
    /// </summary>
    [ValueConversion(typeof(Object), typeof(bool))]
    public class RegisterStateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string state = string.Empty;
            // The value is parsed from its string form, so a bool or the text "True" or "false"
            // works; null or unparseable values yield an empty string.
            if (value != null)
            {
                bool registered = false;
                if (bool.TryParse(value.ToString(), out registered))
                {
                    if (registered)
                    {
                        state = Localizer.LS("UI.Controls.Registered", "已注册");
                    }
                    else
                    {
                        state = Localizer.LS("UI.Controls.UnRegistered", "未注册");
                    }
                }
            }
            return state;
        }

        /// <summary>
        /// Returns the input unchanged; no text is converted back into a flag.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
