/*
 * Checks a cycle count typed for the row selected in the multi-task file grid: it must be an
 * integer from that file's processed count up to 1000, otherwise a warning is logged and a
 * localized failure returned.
 */
using Bravevia.Phoenix;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using MultiFilesBasic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using LogService = Bravevia.Phoenix.LogService;

namespace MultiFilesTask
{
    [System.Obsolete]
    public class CycleTimesValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if (Phoenix.G.MultiTaskManage != null && Phoenix.G.MultiTaskManage.fileDataGrid.SelectedIndex >= 0)
            {
                dynamic fileList = ((FrameworkElement)Phoenix.G.MultiTaskManage.fileDataGrid).DataContext;
                // Despite its name, this holds the selected row index, used to pick the file item
                // from the grid's data context.
                int cycleTimes = Phoenix.G.MultiTaskManage.fileDataGrid.SelectedIndex;
                FileItem fileItem = fileList[cycleTimes];

                try
                {
                    int cycle = int.Parse(value.ToString());
                    if (cycle < fileItem.ProcessedTimes || cycle > 1000)
                    {
                        // Thrown so range errors share the catch with parse failures; with 3
                        // processed times, entering 2 fails.
                        throw (new System.Exception("OverRangeException"));
                    }
                }
                catch
                {
                    LogService.Log.Warning(string.Format(Localizer.LS("MultiFilesTask.CycleTimeLimit", "循环次数必须是[{0}, 1000]之间的整数。"), fileItem.ProcessedTimes, Localizer.LS("MultiFilesTask.PromptMessage", "提示信息")), null);
                    return new ValidationResult(false, string.Format(Localizer.LS("MultiFilesTask.CycleTimeLimit", "循环次数必须是[{0}, 1000]之间的整数。"), fileItem.ProcessedTimes, Localizer.LS("MultiFilesTask.PromptMessage", "提示信息")));
                }
            }

            // Also reached when no manager exists or no row is selected, so the value passes
            // unchecked.
            return new ValidationResult(true, null);
        }
    }
}
