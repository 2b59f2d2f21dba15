/*
 * Provides validation rules for a completed-times entry, which must be an integer between 0 and
 * the file's cycle count. The obsolete rule reads the selected row of a global data grid through a
 * dynamic data context, and it skips the check when there is no manager or no selected row. The
 * generic rule takes its bound from the current file of the shared task view model. Both rules log
 * a warning and return an invalid result on any parse or range failure.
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
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.Framework;

namespace MultiFilesTask
{
    [Obsolete]
    public class ProcessTimesValidationRule
        : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // When there is no manager or no selected row (SelectedIndex is -1), the value is
            // accepted unchecked.
            if (Phoenix.G.MultiTaskManage != null
                && Phoenix.G.MultiTaskManage.fileDataGrid.SelectedIndex >= 0)
            {
                // Because the context is dynamic, indexing and conversion to FileItem are resolved
                // at run time; a context that cannot be indexed or holds another type throws here,
                // outside the try.
                dynamic dataContext = ((FrameworkElement)Phoenix.G.MultiTaskManage.fileDataGrid).DataContext;
                int selectedIndex = Phoenix.G.MultiTaskManage.fileDataGrid.SelectedIndex;
                MultiFilesBasic.FileItem file = dataContext[selectedIndex];
                try
                {
                    int times = int.Parse(value.ToString());
                    if (times < 0 || times > file.CycleTimes)
                    {
                        throw new Exception("OverRangeException");
                    }
                }
                catch
                {
                    Log.Warning(string.Format(Localizer.LS("MultiFilesTask.ProcessTimesLimit", "已完成次数必须是[0, {0}]之间的整数。"), file.CycleTimes, Localizer.LS("MultiFilesTask.PromptMessage", "提示信息")));
                    return new ValidationResult(false, string.Format(Localizer.LS("MultiFilesTask.ProcessTimesLimit", "已完成次数必须是[0, {0}]之间的整数。"), file.CycleTimes, Localizer.LS("MultiFilesTask.PromptMessage", "提示信息")));
                }
            }
            return new ValidationResult(true, null);
        }
    }

    public class ProcessTimesValidationRule<T>
        : ValidationRule
        where T : Task
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // Read outside the try, so a missing current task or file throws instead of giving an
            // invalid result.
            int curFileCycleTimes = MultiTaskManageViewModel<T>.Instance.CurrentTask.CurFile.CycleTimes;
            try
            {
                int times = Int32.Parse(value.ToString());
                // With CycleTimes 5, "0" through "5" pass, while "-1" and "6" fail.
                if (times < 0 || times > curFileCycleTimes)
                {
                    throw new Exception("OverRangeException");
                }
            }
            catch
            {
                Log.Warning(string.Format(Localizer.LS("MultiFilesTask.ProcessTimesLimit", "已完成次数必须是[0, {0}]之间的整数。"), curFileCycleTimes, Localizer.LS("MultiFilesTask.PromptMessage", "提示信息")));
                return new ValidationResult(false, string.Format(Localizer.LS("MultiFilesTask.ProcessTimesLimit", "已完成次数必须是[0, {0}]之间的整数。"), curFileCycleTimes, Localizer.LS("MultiFilesTask.PromptMessage", "提示信息")));
            }
            return new ValidationResult(true, null);
        }
    }
}
