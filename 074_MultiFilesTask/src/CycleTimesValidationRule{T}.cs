/*
 * Provides WPF validation rules for a cycle-count entry. Each rule accepts only integers from the
 * current file's processed count up to 1000, inclusive. The generic rule takes that count from the
 * view model's shared Instance, and the channel rule looks up a view model by ChannelIndex in a
 * dictionary. Any parse failure or out-of-range value goes to a single catch, which logs a warning
 * and returns an invalid result with the same localized message.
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
    public class CycleTimesValidationRule<T>
        : ValidationRule
        where T : Task
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // The lower bound is read before the try, so a missing view model, task or file throws
            // out of Validate instead of producing an invalid result.
            int curFileProcessedTimes = MultiTaskManageViewModel<T>.Instance.CurrentTask.CurFile.ProcessedTimes;
            try
            {
                int times = int.Parse(value.ToString());
                // Both bounds are inclusive: with 3 already processed, "2" and "1001" fail while
                // "3" and "1000" pass.
                if (times < curFileProcessedTimes || times > 1000)
                {
                    // Thrown only to reach the shared catch; its message text is never shown.
                    throw new Exception("OverRangeException");
                }
            }
            catch
            {
                Log.Warning(string.Format(Localizer.LS("MultiFilesTask.CycleTimeLimit", "循环次数必须是[{0}, 1000]之间的整数。"), curFileProcessedTimes, Localizer.LS("MultiFilesTask.PromptMessage", "提示信息")));
                return new ValidationResult(false, string.Format(Localizer.LS("MultiFilesTask.CycleTimeLimit", "循环次数必须是[{0}, 1000]之间的整数。"), curFileProcessedTimes, Localizer.LS("MultiFilesTask.PromptMessage", "提示信息")));
            }
            return new ValidationResult(true, null);
        }
    }

    //多通道软件
    public class CycleTimesValidationChannelsRule<T>
        : ValidationRule
        where T : Task
    {
        public int ChannelIndex { get; set; }
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // ChannelIndex selects which channel's view model supplies the lower bound; an index
            // that is not a key in the dictionary throws here, outside the try.
            int curFileProcessedTimes = MultiTaskManageViewModel<T>.MultiTaskManageViewModelDic[ChannelIndex].CurrentTask.CurFile.ProcessedTimes;
            try
            {
                int times = int.Parse(value.ToString());
                if (times < curFileProcessedTimes || times > 1000)
                {
                    throw new Exception("OverRangeException");
                }
            }
            catch
            {
                Log.Warning(string.Format(Localizer.LS("MultiFilesTask.CycleTimeLimit", "循环次数必须是[{0}, 1000]之间的整数。"), curFileProcessedTimes, Localizer.LS("MultiFilesTask.PromptMessage", "提示信息")));
                return new ValidationResult(false, string.Format(Localizer.LS("MultiFilesTask.CycleTimeLimit", "循环次数必须是[{0}, 1000]之间的整数。"), curFileProcessedTimes, Localizer.LS("MultiFilesTask.PromptMessage", "提示信息")));
            }
            return new ValidationResult(true, null);
        }
    }

    //多通道软件
    [Obsolete]
    public class CycleTimesValidationChannelsRule
        :ValidationRule
    {
        public int ChannelIndex { get; set; }
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // Always throws instead of returning a ValidationResult.
            throw new Exception("NotException");
        }
    }
}
