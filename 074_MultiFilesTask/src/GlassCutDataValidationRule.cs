/*
 * Provides a WPF validation rule that accepts a number in [0, 100000]. It rejects text ending in a
 * decimal point, text that cannot be parsed as a double, and values outside that range. Every
 * rejection logs a warning and returns an invalid result with one localized message.
 */
using MultiFilesBasic;
using MultiFilesSort;
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Xml.Serialization;
using System.Xaml;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Threading;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.Framework;

namespace MultiFilesTask
{
    public class GlassCutDataValidationRule<T>
        : ValidationRule
        where T : Task
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            try
            {
                string num = value.ToString();
                // A trailing "." such as "12." is rejected even though double.Parse would accept
                // it; empty text makes Substring throw, which also lands in the catch.
                if (num.Substring(num.Length - 1, 1) == ".")
                {
                    throw new Exception();
                }
                double number = double.Parse(value.ToString());
                // Both bounds are inclusive: 0 and 100000 pass, while -0.5 and 100000.1 fail.
                if (number < 0 || number > 100000)
                {
                    throw new Exception("OverRangeException");
                }
            }
            catch
            {
                Log.Warning(string.Format(Localizer.LS("MultiFilesTask.GlassCutDataValidationRule", "输入内容必须是[0, 100000]之间的数。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息")));
                return new ValidationResult(false, string.Format(Localizer.LS("MultiFilesTask.GlassCutDataValidationRule", "输入内容必须是[0, 100000]之间的数。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息")));
            }
            return new ValidationResult(true, null);
        }
    }
}
