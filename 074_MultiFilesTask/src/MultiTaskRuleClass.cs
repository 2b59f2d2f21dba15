/*
 * WPF validation rules and value converters for a multi-file task view. Each rule parses the text
 * a binding hands it and checks it against a range. On any failure a rule logs a warning and
 * returns an invalid ValidationResult carrying the same localized message.
 * ProcessTimesValidationChannelsRule<T> takes its upper bound from the current file of the channel
 * chosen by ChannelIndex. The converters turn a value into display text: one yields a Placement
 * member name, the other builds a machine-prefixed state label through GetStateString, and both
 * ConvertBack methods hand the value back unchanged.
 */
using MultiFilesBasic;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Windows.Data;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using LogService = Bravevia.Phoenix.LogService;

namespace MultiFilesTask
{
    /// <summary>
    /// Validates the completed-count field of one channel; the type argument T only selects which
    /// MultiTaskManageViewModel&lt;T&gt; dictionary supplies the channel's view model.
    /// </summary>
    public class ProcessTimesValidationChannelsRule<T> : ValidationRule where T : Task
    {
        /// <summary>
        /// Key into MultiTaskManageViewModel&lt;T&gt;.MultiTaskManageViewModelDic, set per binding
        /// so each channel's rule reads its own current file.
        /// </summary>
        public int ChannelIndex { get; set; }
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // The upper bound is read on every call, so it follows whatever file the channel's
            // current task holds when the user edits the field.
            int cycleTimes = MultiTaskManageViewModel<T>.MultiTaskManageViewModelDic[ChannelIndex].CurrentTask.CurFile.CycleTimes;
            try
            {
               // A parse failure, an out-of-range value and a null value (value.ToString() throws
               // inside the try) all end in the catch below, so the user sees one message for any
               // of them. With CycleTimes 5, "3" and "5" pass, "6" and "-1" fail on range, and
               // "2.5" or "abc" fail on parsing.
               int valueTmp = int.Parse(value.ToString());
               if (valueTmp < 0 || valueTmp > cycleTimes)
               {
                   throw new Exception("OverRangeException");
               }

            }
            catch
            {
                // The same formatted text is both logged as a warning and returned as the error
                // content, with {0} filled by cycleTimes so the message shows the allowed upper
                // bound.
                LogService.Log.Warning(string.Format(Localizer.LS("MultiFilesTask.ProcessTimesLimit", "已完成次数必须是[0, {0}]之间的整数。"), cycleTimes, Localizer.LS("MultiFilesTask.PromptMessage", "提示信息")));
                return new ValidationResult(false, string.Format(Localizer.LS("MultiFilesTask.ProcessTimesLimit", "已完成次数必须是[0, {0}]之间的整数。"), cycleTimes, Localizer.LS("MultiFilesTask.PromptMessage", "提示信息")));
            }
            return new ValidationResult(true, null);
        }
    }
    /// <summary>
    /// Marked Obsolete; it exposes the same ChannelIndex property as the generic rule, but its
    /// Validate throws on every call instead of returning a result.
    /// </summary>
    [Obsolete]
    public class ProcessTimesValidationChannelsRule : ValidationRule
    {
        public int ChannelIndex { get; set; }
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            throw new Exception("NotException");
        }
    } 
    /// <summary>
    /// Accepts only plain integers from 1 to 3000, with no sign, leading zeros, spaces or decimal
    /// point.
    /// </summary>
    public class IntervalTimeValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // The pattern has three branches: 1–999 ([1-9] then up to two digits), 1000–2999
            // ([1-2] then three digits), and the literal 3000. So "45" and "2500" match, while
            // "0", "050", "3001" and "12.0" do not.
            if (!Regex.IsMatch(value.ToString(), @"^(([1-9][0-9]{0,2})|([1-2][0-9]{3})|3000)$"))
            {
                // Here the prompt text is passed to Warning as a second argument rather than
                // formatted into the message.
                LogService.Log.Warning(Localizer.LS("MultiFilesTask.IntervalTimeLimit", "间隔时间必须是[1, 3000]之间的整数。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息"));
                return new ValidationResult(false, Localizer.LS("MultiFilesTask.IntervalTimeLimit", "间隔时间必须是[1, 3000]之间的整数。"));
            }
            return new ValidationResult(true, null);
        }
    }
    /// <summary>
    /// 使用rule判断工位号
    /// </summary>
    public class AreaNumberValidationRule : ValidationRule
    {
        /// <summary>
        /// Station number must parse as an integer equal to 1 or 2; "1" and "2" pass, while "0",
        /// "3", "1.0" and an empty string fail, each logged and returned with the same message.
        /// </summary>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            try
            {
                int areaNum = int.Parse(value.ToString());
                if (areaNum != 1 && areaNum != 2)
                {
                    throw new Exception("OverRangeException");
                }
            }
            catch
            {
                LogService.Log.Warning(string.Format(Localizer.LS("MultiFilesTask.AreaNumError", "工位号只能输入整数1或2。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息")));
                return new ValidationResult(false, string.Format(Localizer.LS("MultiFilesTask.AreaNumError", "工位号只能输入整数1或2。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息")));
            }
            return new ValidationResult(true, null);
        }
    }
    /// <summary>
    /// 使用rule判断板材类型
    /// </summary>
    public class PlateTypeValidationRule : ValidationRule
    {
        /// <summary>
        /// Plate type must parse as an integer from 0 to 3 inclusive; "0" and "3" pass, while "4",
        /// "-1" and "two" fail.
        /// </summary>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            try
            {
                int areaNum = int.Parse(value.ToString());
                if (areaNum < 0 || areaNum > 3)
                {
                    throw new Exception("OverRangeException");
                }
            }
            catch
            {
                LogService.Log.Warning(string.Format(Localizer.LS("MultiFilesTask.PlateTypeError", "板材类型只能输入0-3的整数"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息")));
                return new ValidationResult(false, string.Format(Localizer.LS("MultiFilesTask.PlateTypeError", "板材类型只能输入0-3的整数"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息")));
            }
            return new ValidationResult(true, null);
        }
    }
    /// <summary>
    /// 使用rule判断板材大小
    /// </summary>
    public class PlateSizeValidationRule<T> : ValidationRule where T : Task
    {
        /// <summary>
        /// Plate size must parse as a double that is not negative, so "0" and "12.5" pass while
        /// "-0.5" and "abc" fail.
        /// </summary>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            try
            {
                // Parsed as a double, so fractional sizes are allowed, unlike the integer rules
                // above.
                double areaNum = double.Parse(value.ToString());
                if (areaNum < 0)
                {
                    throw new Exception("OverRangeException");
                }
            }
            catch
            {
                LogService.Log.Warning(string.Format(Localizer.LS("MultiFilesTask.PlateSizeMustPositiveInteger", "板材尺寸必须是正值。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息")));
                return new ValidationResult(false, string.Format(Localizer.LS("MultiFilesTask.PlateSizeMustPositiveInteger", "板材尺寸必须是正值。"), Localizer.LS("MultiFilesTask.PromptMessage", "提示信息")));
            }
            return new ValidationResult(true, null);
        }
    }

    /// <summary>
    /// 把string转换为Placement
    /// </summary>
        [ValueConversion(typeof(string), typeof(Placement))]
        public class StringToPlacementConvert : IValueConverter
        {
            /// <summary>
            /// 类型转化
            /// </summary>
            /// <param name="value">转换前</param>
            /// <param name="targetType">目标类型</param>
            /// <param name="parameter">传入参数</param>
            /// <param name="culture">语言区域属性</param>
            /// <returns></returns>
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                //转换为空，失败时不能用ToString，可以直接返回
                if (value == null)
                {
                    // A null binding value is passed straight through before ToString is called on
                    // it.
                    return value;
                }
                Placement placement;
                //转换为空，或者转换失败时，不能用ToString，可以直接返回value
                if (!Enum.TryParse<Placement>(value.ToString(),out placement))
                {
                    return value;
                }
                // The result is the member's name as a string, not the Placement value, so a
                // string that already names a member comes back as the same text.
                return placement.ToString();
            }
            /// <summary>
            /// 类型转化
            /// </summary>
            /// <param name="value">转换前</param>
            /// <param name="targetType">目标类型</param>
            /// <param name="parameter">传入参数</param>
            /// <param name="culture">语言区域属性</param>
            /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // The edited value goes back to the source as it came, with no parsing into
                // Placement.
                value.ToString();
                return value;
            }
        }
        /// <summary>
    /// 用于合作机器状态转换成字符串
    /// </summary>
    public class CenterControlStateTypeConverter : IValueConverter
    {
        /// <summary>
        /// 类型转化
        /// </summary>
        /// <param name="value">转换前</param>
        /// <param name="targetType">目标类型</param>
        /// <param name="parameter">传入参数</param>
        /// <param name="culture">语言区域属性</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            //机台号
            string machineNum = "";
            //md状态
            string mdCurrState = "";
            // A null value is returned as is.
            if (value == null)
            {
                return value;
            }
            // There are three input shapes. A FileItem supplies both machine number and state. A
            // StateType or string, matched by full type name, is taken as the state, with the
            // machine taken from the currently running file. Any other type leaves both strings
            // empty, so TryParse fails below and the value is returned unchanged.
            if (value is FileItem)
            {
                //机台号
                machineNum = ((FileItem)value).CurMachine;
                //md状态
                mdCurrState = ((FileItem)value).CurState.ToString();
            }
            //DataGrid的Cell没有通过Binding提供数据，使用当前运行的文件
            else if ((value.GetType().ToString() == "MultiFilesBasic.StateType")||(value.GetType().ToString()=="System.String"))
            {
                //当前运行的文件
                var currentRunFile = Phoenix.G.MultiTaskManageViewModel.CurrentTask.CurFile;
                //机台号
                machineNum = currentRunFile.CurMachine;
                //md状态
                mdCurrState = value.ToString();
            }
            //如果传了参数，就是用参数，否则使用当前机台编号
            if (parameter != null)
            {
                // A converter parameter overrides the machine number from either source, so a
                // column given a fixed parameter shows that machine name whatever the file holds.
                machineNum = parameter.ToString();
            }
            // The Wait initializer is overwritten by TryParse; when parsing fails the original
            // value is returned, so unrecognized state text is shown as it came in.
            StateType state = StateType.Wait;
            if (!Enum.TryParse<StateType>(mdCurrState, out state))
            { 
                return value;
            }
            var stateStr = GetStateString(state);
            if (!string.IsNullOrEmpty(machineNum))
            {
                // The machine name is localized under "MultiFilesTask." plus the name, with the
                // raw name as fallback, and placed before the state text with no separator;
                // machine "A" in state Processing gives the localized "A" directly followed by the
                // Processing label.
                stateStr = Localizer.LS("MultiFilesTask."+machineNum, machineNum) + stateStr;
            }
            return stateStr;
        }

        /// <summary>
        /// Maps each listed StateType to a localized label under a "MultiFilesTask." key, with the
        /// fallback text as second argument; it is static so callers can use it without a converter
        /// instance.
        /// </summary>
        public static string GetStateString(StateType state)
        {
            switch (state)
            {
                case StateType.Wait:
                    return Localizer.LS("MultiFilesTask.WaitMachine", "等待加工");
                case StateType.UnloadMCompleted:
                    return Localizer.LS("MultiFilesTask.UnloadMCompleted", "下料完成");
                case StateType.Processing:
                    return Localizer.LS("MultiFilesTask.Processing", "加工中");
                case StateType.PauseProcess:
                    return Localizer.LS("MultiFilesTask.PauseProcess", "暂停加工");
                case StateType.NoProcess:
                    return Localizer.LS("MultiFilesTask.NoProcess", "不加工");
                case StateType.LoadMCompleted:
                    return Localizer.LS("MultiFilesTask.LoadMCompleted", "上料完成");
                case StateType.Completed:
                    return Localizer.LS("MultiFilesTask.Completed", "完成加工");
                case StateType.Abnormal:
                    return Localizer.LS("MultiFilesTask.Abnormal", "异常终止");
                case StateType.BackProcessing:
                    return Localizer.LS("MultiFilesTask.BackProcessing", "反面加工中");
                case StateType.BackAbnormal:
                    return Localizer.LS("MultiFilesTask.BackAbnormal", "反面异常");
                case StateType.BackCompleted:
                    return Localizer.LS("MultiFilesTask.BackCompleted", "反面完成");
                case StateType.LabelProcessing:
                    return Localizer.LS("MultiFilesTask.LabelProcessing", "贴标加工中");
                case StateType.LabelAbnormal:
                    return Localizer.LS("MultiFilesTask.LabelAbnormal", "贴标异常");
                case StateType.LabelCompleted:
                    return Localizer.LS("MultiFilesTask.LabelCompleted", "贴标完成");
                case StateType.FrontProcessing:
                    return Localizer.LS("MultiFilesTask.FrontProcessing", "正面加工中");
                case StateType.FrontAbnormal:
                    return Localizer.LS("MultiFilesTask.FrontAbnormal", "正面异常");
                case StateType.FrontCompleted:
                    return Localizer.LS("MultiFilesTask.FrontCompleted", "正面完成"); 
                case StateType.LoadProcessing:
                    return Localizer.LS("MultiFilesTask.LoadProcessing", "上料中");
                case StateType.UnloadProcessing:
                    return Localizer.LS("MultiFilesTask.UnloadProcessing", "下料中");
                case StateType.Cut1TransferCompleted:
                    return Localizer.LS("MultiFilesTask.Cut1TransferCompleted", "开料1传送完成");
                case StateType.Cut2TransferCompleted:
                    return Localizer.LS("MultiFilesTask.Cut2TransferCompleted", "开料2传送完成");
                case StateType.Cut1LoadCompleted:
                    return Localizer.LS("MultiFilesTask.Cut1LoadCompleted", "开料1上料完成");
                case StateType.Cut2LoadCompleted:
                    return Localizer.LS("MultiFilesTask.Cut2LoadCompleted", "开料2上料完成");
                case StateType.Cut1ProcessCompleted:
                    return Localizer.LS("MultiFilesTask.Cut1ProcessCompleted", "开料1加工完成");
                case StateType.Cut2ProcessCompleted:
                    return Localizer.LS("MultiFilesTask.Cut2ProcessCompleted", "开料2加工完成");
                case StateType.Cut1UnloadCompleted:
                    return Localizer.LS("MultiFilesTask.Cut1UnloadCompleted", "开料1下料完成");
                case StateType.Cut2UnloadCompleted:
                    return Localizer.LS("MultiFilesTask.Cut2UnloadCompleted", "开料2下料完成");
                case StateType.Cut1Loading:
                    return Localizer.LS("MultiFilesTask.Cut1Loading", "开料1上料中");
                case StateType.Cut2Loading:
                    return Localizer.LS("MultiFilesTask.Cut2Loading", "开料2上料中");
                case StateType.Cut1Processing:
                    return Localizer.LS("MultiFilesTask.Cut1Processing", "开料1加工中");
                case StateType.Cut2Processing:
                    return Localizer.LS("MultiFilesTask.Cut2Processing", "开料2加工中");
                case StateType.Cut1ProcessError:
                    return Localizer.LS("MultiFilesTask.Cut1ProcessError", "开料1加工异常");
                case StateType.Cut2ProcessError:
                    return Localizer.LS("MultiFilesTask.Cut2ProcessError", "开料2加工异常");
                // Any state without a case falls back to the enum's own ToString, including a
                // numeric string that parsed but names no member, which shows as the number.
                default:
                    return state.ToString();
            }
        }

        /// <summary>
        /// 类型转化
        /// </summary>
        /// <param name="value">转换前</param>
        /// <param name="targetType">目标类型</param>
        /// <param name="parameter">传入参数</param>
        /// <param name="culture">语言区域属性</param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // No reverse mapping from label to state is done; the value goes back unchanged.
            return value;
        }
    }

}
