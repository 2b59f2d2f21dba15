/*
 * Binds one Phoenix parameter path to an input context. DoParse resolves the accessor, gathers
 * serializable objects, reads the attributes (Desc, Name, Unit, Format, Editor, EffectTime,
 * Multiple, Check) and marks machine parameters. SetValue turns user text into the member's type,
 * evaluating arithmetic through DataTable.Compute, scales numbers by Multiple and passes them to
 * DoCheck before writing them through Value. DoCheck either applies a range or enum parsed from a
 * "{...}" Check text, re-evaluating global bounds in Lua first, or calls a Lua check function.
 * Create shares one context per path through a static dictionary that only ClearContexts empties.
 */
using LuaNet;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.UI.Controls;
using Bravevia.Phoenix.UI.Interactions;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Phoenix = Bravevia.Phoenix.Framework.Phoenix;

namespace SystemFunction
{
    public class ParameterBackupContext : InputDataContext
    {
        /// <summary>
        /// Bound text shown in error messages. SetDisplayLimit rebuilds it after parsing and again
        /// whenever UpdateLimit re-evaluates a bound.
        /// </summary>
        private string displayUpperLimit = string.Empty, displayLowerLimit = string.Empty;
        /// <summary>
        /// Numeric bounds of a range Check, compared with the scaled input in CheckInputValue.
        /// </summary>
        private double upperLimit, lowerLimit;
        /// <summary>
        /// Allowed values of an enum Check, kept as integer text so CheckInputValue can compare
        /// strings exactly.
        /// </summary>
        private List<string> enumLimits = new List<string>();
        /// <summary>
        /// Bound expressions that contain Phoenix.Prefix_G. They stay as text and are evaluated in
        /// Lua by UpdateLimit before each range check.
        /// </summary>
        private string lowString, upString;
        /// <summary>
        /// Set as soon as a Check attribute is seen, even if parsing it fails, so DoCheck reports
        /// the bad configuration instead of accepting any input.
        /// </summary>
        private bool hasCheck;
        /// <summary>
        /// Check_Func means Check is called as a Lua function. ParseFuncString switches this to a
        /// range or enum kind.
        /// </summary>
        private CheckType checkType = CheckType.Check_Func;
        /// <summary>
        /// Last value read or written through Value. The setter skips a write of an equal value.
        /// </summary>
        private object previousValue;

        /// <summary>
        /// Per-path cache filled by Create. An entry is reused until ClearContexts empties the
        /// dictionary.
        /// </summary>
        private static Dictionary<string, ParameterBackupContext> ParameterContextDics = new Dictionary<string, ParameterBackupContext>();

        /// <summary>
        /// 参数输入界面-参数乘数
        /// </summary>
        public double Multiple { get; set; } = 1d;
        /// <summary>
        /// Serializable objects behind the accessor and its referenced accessors, gathered by
        /// DoParse without duplicates.
        /// </summary>
        public List<ISerializableObject> ISerializableObjectList = new List<ISerializableObject>();
        /// <summary>
        /// Number of decimals in the "F" format that SetValue uses to normalise double input.
        /// </summary>
        private const int ACCURACY = 9;
        public ParameterBackupContext()
        {
            // The global CheckParam serves as the default check and is kept only if it is a Lua
            // function. A Check attribute later replaces it, even with null.
            DataLua = Scripts.Lua;
            Check = DataLua["CheckParam"];
            Check = NLua.IsLuaFunction(Check) ? Check : null;
        }

        internal static void ClearContexts()
        {
            ParameterContextDics.Clear();
        }

        internal static Dictionary<string, ParameterBackupContext> GetContexts()
        {
            return ParameterContextDics;
        }

        internal static ParameterBackupContext Create(string luapath)
        {
            // A cached non-null context is returned without parsing the path again.
            if (ParameterContextDics.ContainsKey(luapath) && ParameterContextDics[luapath] != null)
            {
                return ParameterContextDics[luapath];
            }
            try
            {
                ParameterBackupContext pbc = new ParameterBackupContext();
                // A missing accessor only logs inside DoParse, so such a context is still cached.
                // An exception, such as a non-numeric Multiple, skips the Add and returns null.
                pbc.SetContext(luapath);
                ParameterContextDics.Add(luapath, pbc);
                return pbc;
            }
            catch (Exception e)
            {
                Log.Warning(string.Format("ParameterBackup中解析 {0} 路径错误", luapath));
                return null;
            }
        }

        private bool isModify;
        public bool IsModify
        {
            get { return isModify; }
            set
            {
                // Writing the current value returns early.
                if (value == IsModify)
                {
                    return;
                }
                isModify = value;
            }
        }

        public LuaNet.NLua DataLua { get; protected set; }

        private string path;

        public override string Path
        {
            get { return path; }
            set
            {
                try
                {
                    // A null or empty path is ignored and the old path stays. Parse exceptions are
                    // logged rather than thrown.
                    if (string.IsNullOrEmpty(value))
                    {
                        return;
                    }
                    SetContext(value);
                }
                catch (Exception e)
                {
                    Log.Warning(string.Format("ParameterBackup中解析 {0} 路径错误: {1}", value, e.GetTraceMessage()));
                }
            }
        }


        public void SetContext(string path)
        {
            DoParse(path);
        }

        protected virtual void DoParse(string path)
        {
            // The field is set before the lookup, so Path shows the new value even when no
            // accessor is found.
            this.path = path;
            DataAccessor = Phoenix.GetAccessor(Path);
            // Without an accessor, the remaining steps are skipped and Name, Desc and
            // IsMachineParam keep their earlier values.
            if (DataAccessor == null)
            {
                Log.Warning("没有找到参数数据访问器： " + Path);
                return;
            }

            InitSerializableObjectList(DataAccessor);

            var attrs = AttrService.GetAttrs(DataAccessor);

            if (attrs.Any())
            {
                DoParseItems(attrs);
            }

            // 根据属性中的Param值来验证是否是机床参数
            var attr = ParamAttrService.GetAttr(DataAccessor);
            // Only the exact Param text "Machine" marks a machine parameter. Null, "Control" or
            // any other text gives false.
            IsMachineParam = (attr == PMT_TYPE_MACHINEARAM);

            if (string.IsNullOrWhiteSpace(Name)) // 如果属性属性中没有Name属性值，则给它添加一个默认值。
            {
                this.Name = path;
            }

            if (string.IsNullOrWhiteSpace(Desc)) // 如果属性属性中没有Desc属性值，则给它添加一个默认值。
            {
                this.Desc = path;
            }
        }

        private void DoParseItems(Dictionary<string, object> attrs)
        {
            foreach (KeyValuePair<string, object> kvp in attrs)
            {
                // Null values and blank text are skipped, so an empty attribute never clears a
                // value set before.
                if (kvp.Value == null)
                {
                    continue;
                }
                string key = kvp.Key.ToString();
                string value = kvp.Value.ToString();
                if (string.IsNullOrWhiteSpace(value))
                {
                    continue;
                }
                switch (key)
                {
                    case "Desc":
                        Desc = value;
                        break;
                    case "Name":
                        Name = value;
                        break;
                    case "Unit":
                        Unit = value;
                        break;
                    case "Format":
                        DoParseFormat(value);
                        break;
                    case "Editor":
                        Editor = value;
                        break;
                    case "EffectTime":
                        EffectTime = value;
                        break;
                    case "Multiple":
                        // Double.Parse throws on non-numeric text, and the exception leaves
                        // DoParse. Zero becomes 1 so that SetValue's scaling does not turn every
                        // input into 0.
                        Multiple = Double.Parse(value);
                        if (Multiple == 0)
                            Multiple = 1;
                        break;
                    case "Check":
                        // The result is either the range or enum text itself, a Lua function, or
                        // null.
                        Check = ParseLuaFunction(value, "Check");
                        break;
                }
            }
            // ConvertFormat must run before SetDisplayLimit, because Format, which builds the
            // display bounds, reads the adjusted FormatValue and FormatString. Both run even when
            // no Format key was present.
            ConvertFormat();
            SetDisplayLimit();
        }

        internal void ConvertFormat()
        {
            // Outside the metric system, one decimal place is added. For example, "%f3" gives
            // FormatValue 3 and "{0:0.###}", which become 4 and "{0:0.####}".
            if (UnitService.UnitSystem == UnitType.Metric)
                return;

            // A null FormatValue does not return here, because a lifted comparison with null is
            // false. Null + 1 stays null, and the check below then skips it. Zero, -1 and -2
            // return.
            if (FormatValue <= 0)
                return;

            FormatValue = FormatValue + 1;

            // A bare "%f" sets FormatValue 3 but no FormatString, so it gets the extra digit only
            // for rounding.
            if (FormatString != null && FormatValue != null)
                FormatString = "{0:" + GetIngoreInvalidZeroFormatString(FormatValue.Value) + "}";
        }

        internal void SetDisplayLimit()
        {
            if (NeedConvert)
            {
                // Bounds are held in metric units. When NeedConvert is set, they are converted for
                // actualUnit and passed through Format, so they show the same rounding as the
                // values.
                displayUpperLimit = Format(UnitService.MetricToSLU(this.upperLimit, this.actualUnit)).ToString();
                displayLowerLimit = Format(UnitService.MetricToSLU(this.lowerLimit, this.actualUnit)).ToString();
            }
            else
            {
                displayUpperLimit = upperLimit.ToString();
                displayLowerLimit = lowerLimit.ToString();
            }
        }

        internal object ParseLuaFunction(string funcString, string funcName)
        {
            // hasCheck is set before parsing, so a failure below still makes DoCheck report the
            // configuration.
            try
            {
                //处理当前校验标识位
                if (funcName == "Check")
                    hasCheck = true;

                //兼容 Check = { L = 0, G = 10 } (针对$(ValueTrail[])要求立刻要0<10的要求)和Check = { LE = -2, GE = 2 }( 针对$(ValueTrail[])要求立刻要-2<2的要求)
                if (ParseFuncString(funcString))
                    return funcString;

                //补全LUAGlobal自定义DataLua中，兼容Check=LuaFunction(ObjectLuaFunc)的调用
                DataLua.DoString(funcName + "=" + funcString);
                // Text that is not a range or enum is run in Lua as an assignment to the global
                // funcName and read back. A result that is not a function gives null.
                var function = DataLua.GetFunction(funcName);
                return NLua.IsLuaFunction(function) ? function : null;
            }
            catch
            {
                // Any exception, including bad enum text thrown from ParseFuncString, returns null
                // while hasCheck stays true.
                Log.Warning(string.Format("参数构建失败,{0}参数{1}配置异常！", this.Path, funcName));
                return null;
            }
        }

        private bool ParseFuncString(string funcString)
        {
            // Only text starting with "{" can be a range or enum; anything else goes to Lua.
            if (!funcString.StartsWith("{"))
                return false;

            string pattern, pattern2, pattern3, pattern4;

            // The first alternative captures the text after "L =" up to the next comma, the second
            // the text after "G =" up to "}".
            pattern = @"(?<=L\s*=).*?(?=,)|(?<=G\s*=).*?(?=})"; //判断是 Check = { L = 0, G = 10 }
            pattern2 = @"(?<=LE\s*=).*?(?=,)|(?<=G\s*=).*?(?=})"; //判断是 Check = { LE = 0, G = 10 }
            pattern3 = @"(?<=L\s*=).*?(?=,)|(?<=GE\s*=).*?(?=})";//判断是 Check = { L = 0, GE = 10 }
            pattern4 = @"(?<=LE\s*=).*?(?=,)|(?<=GE\s*=).*?(?=})";//判断是 Check = { LE = 0, GE = 10 }

            MatchCollection collection = null;
            // Patterns are tried in order, and the first with at least two matches sets the kind.
            // Match 0 is the lower bound and match 1 the upper, so the lower bound must come
            // first. "{ L = 0, G = 10 }" yields " 0" and " 10 ", giving Check_L_G with bounds 0
            // and 10.
            if ((collection = Regex.Matches(funcString, pattern)).Count >= 2)
            {
                checkType = CheckType.Check_L_G;
            }
            else if ((collection = Regex.Matches(funcString, pattern2)).Count >= 2)
            {
                checkType = CheckType.Check_LE_G;
            }
            else if ((collection = Regex.Matches(funcString, pattern3)).Count >= 2)
            {
                checkType = CheckType.Check_L_GE;
            }
            else if ((collection = Regex.Matches(funcString, pattern4)).Count >= 2)
            {
                checkType = CheckType.Check_LE_GE;
            }

            DataTable dt = new DataTable(); //创建一个DataTable来计算字符串表达式
            // If no pattern matched, collection holds the last pattern's short result, and the
            // enum form is tried next.
            if (collection.Count >= 2)
            {
                string low = collection[0].Value.Trim();
                string up = collection[1].Value.Trim();

                // A bound that names a system global is kept as text for UpdateLimit.
                if (low.Contains(Phoenix.Prefix_G))//$系统全局变量
                {
                    lowString = low;
                }
                else
                {
                    // Compute evaluates arithmetic such as "2*5". Text it cannot evaluate throws
                    // out to ParseLuaFunction's catch.
                    var value = dt.Compute(low.Trim(), null).ToString(); //解析可能含有数字计算的表达式，例如：（5 + 10^6 * 20）
                    lowerLimit = double.Parse(value);
                }

                if (up.Contains(Phoenix.Prefix_G))//$系统全局变量
                {
                    upString = up.Trim();
                }
                else
                {
                    //解析可能含有数字计算的表达式，例如：（5 + 10^6 * 20）
                    var value = dt.Compute(up.Trim(), null).ToString();
                    upperLimit = double.Parse(value);
                }

                return true;
            }


            //判断是 Check = { 0, 1, 2 }
            string[] enums = funcString.Split(new char[] { ',', '{', '}' }, StringSplitOptions.RemoveEmptyEntries);
            // "{ 0, 1, 2 }" splits into " 0", " 1" and " 2", which are stored as "0", "1" and "2".
            // A part such as 1.5 fails int.Parse and throws. "{}" gives no parts and returns
            // false, so it goes to Lua.
            if (enums.Length > 0)
            {
                foreach (string s in enums)
                {
                    var value = dt.Compute(s.Trim(), null).ToString();//解析可能含有数字计算的表达式，例如：（5 + 10^6 * 20）
                    enumLimits.Add(int.Parse(value).ToString());
                }

                checkType = CheckType.Check_Enum;
                return true;
            }
            return false;
        }

        private bool CheckInputValue(string s, CheckType r, out string errorMsg)
        {
            errorMsg = string.Empty;
            if (r == CheckType.Check_Enum)
            {
                // The match is exact text. With limits "0", "1" and "2", the input "1" passes and
                // "1.0" fails.
                foreach (string limit in enumLimits)
                {
                    if (s == limit)
                    {
                        return true;
                    }
                }
                errorMsg = Localizer.LS("UI.Controls.InvalidValue", "验证失败: 不是一个有效的值");
                return false;
            }

            // Non-numeric text throws here, and DoCheck's catch turns it into an exception
            // message.
            double v = double.Parse(s);

            // Global bounds are refreshed before every comparison. A failure returns UpdateLimit's
            // message.
            if (!UpdateLimit(ref errorMsg))
                return false;

            // With bounds 0 and 10, Check_L_G rejects both 0 and 10 and accepts 5, Check_LE_GE
            // accepts both ends, and the mixed kinds include only the end marked E.
            switch (r)
            {
                case CheckType.Check_L_G:
                    if (v > lowerLimit && v < upperLimit)
                    {
                        return true;
                    }
                    errorMsg = string.Format(Localizer.LS("UI.Controls.ParamInputValueRange_OMin_OMax", "验证失败: 输入值应在({0},{1}){2}之间"), displayLowerLimit, displayUpperLimit, Unit);
                    return false;
                case CheckType.Check_LE_GE:
                    if (v >= lowerLimit && v <= upperLimit)
                    {
                        return true;
                    }
                    errorMsg = string.Format(Localizer.LS("UI.Controls.InputRange", "验证失败: 输入值应在[{0},{1}]{2}之间"), displayLowerLimit, displayUpperLimit, "");
                    return false;
                case CheckType.Check_L_GE:
                    if (v > lowerLimit && v <= upperLimit)
                    {
                        return true;
                    }
                    errorMsg = string.Format(Localizer.LS("UI.Controls.ParamInputValueRange_OMin_IMax", "验证失败: 输入值应在({0},{1}]{2}之间"), displayLowerLimit, displayUpperLimit, Unit);
                    return false;
                case CheckType.Check_LE_G:
                    if (v >= lowerLimit && v < upperLimit)
                    {
                        return true;
                    }
                    errorMsg = string.Format(Localizer.LS("UI.Controls.ParamInputValueRange_IMin_OMax", "验证失败: 输入值应在[{0},{1}){2}之间"), displayLowerLimit, displayUpperLimit, Unit);
                    return false;
                default:
                    errorMsg = string.Format(Localizer.LS("UI.Controls.ParameterCheckIsError", "参数构建失败,{0}参数{1}配置异常！"), this.Path, "Check");
                    return false;
            }
        }
        public void DoParseFormat(string format)
        {
            // Both are reset first, so a new Format fully replaces the old one and empty text
            // clears it.
            FormatValue = null;
            FormatString = null;
            if (string.IsNullOrEmpty(format))
            {
                return;
            }
            if (format.StartsWith("%d"))
            {
                // -1 makes Format truncate a double to an integer.
                FormatValue = -1;
                return;
            }
            if (format.StartsWith("%f"))
            {
                int length = format.Length;
                if (length == 2)
                {
                    // A bare "%f" rounds to 3 decimals in Format but sets no format string.
                    FormatValue = 3;
                    return;
                }
                // "%f4" yields "4", giving FormatValue 4 and "{0:0.####}". Text that is not an
                // integer, or -1, leaves both null.
                string number = format.Substring(2, length - 2);//对../Config/Param.lua配置文件的Format="%f$(ACCURACY)"字符串截取
                int value = -1;
                if (Int32.TryParse(number, out value))
                {
                    if (value == -1)
                        return;
                    FormatValue = value;
                    FormatString = "{0:" + GetIngoreInvalidZeroFormatString(value) + "}";
                }
            }
            else if (format.StartsWith("%x"))
            {
                // Format rounds to an int before "{0:x}" is applied, so hex formatting receives an
                // integer rather than a double.
                FormatValue = -2; // -2标识格式化为整型并且四舍五入
                FormatString = "{0:x}";
            }
            else if (format.StartsWith("%X"))
            {
                FormatValue = -2; // -2标识格式化为整型并且四舍五入
                FormatString = "{0:X}";
            }
            else if (format.StartsWith("%e"))
            {
                // Only a format string is set; FormatValue stays null, so Format does no rounding
                // first.
                FormatString = "{0:e}";
            }
            else if (format.StartsWith("%E"))
            {
                FormatString = "{0:E}";
            }
        }
        public const string PMT_TYPE_CONTROLPARAM = "Control";
        public const string PMT_TYPE_MACHINEARAM = "Machine";

        internal EffectTimes effecttime;
        public override string EffectTime
        {
            get
            {
                return effecttime.ToString();
            }
            set
            {
                EffectTimes et;
                // Text that does not parse is ignored and the previous effect time stays.
                if (Enum.TryParse<EffectTimes>(value, out et))
                {
                    effecttime = et;
                }
            }
        }

        /// <summary>
        /// The getter and each successful write remember the last value. The setter skips a value equal to it by
        /// object.Equals, so a boxed 1 (int) differs from 1.0 (double). Only a successful write
        /// sets IsModify.
        /// </summary>
        public override object Value
        {
            get
            {
                // Returns null when there is no accessor or the read fails; previousValue then
                // keeps its old value.
                if (DataAccessor == null)
                {
                    return null;
                }
                object memberValue;
                if (DataAccessor.GetMemberValue(out memberValue))
                {
                    previousValue = memberValue;
                    return memberValue;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (object.Equals(previousValue, value))
                {
                    return;
                }
                // A missing accessor or a failed write leaves previousValue and IsModify
                // unchanged, so the same value can be tried again.
                if (DataAccessor == null || !DataAccessor.SetMemberValue(value))
                {
                    return;
                }
                previousValue = value;
                IsModify = true;
            }
        }

        public override bool SetValue(object inputValue, ref string errorMsg)
        {
            try
            {
                if (inputValue == null)
                {
                    errorMsg = Localizer.LS("UI.Controls.NullIsError", "不可以为空值！");
                    return false;
                }

                // Color editor input is written as is, with no type conversion and no check.
                if (Editor == "ColorEditor")
                {
                    this.Value = inputValue;
                    return true;
                }

                // The branch is chosen by the member's type. Each numeric branch first evaluates
                // the text as an arithmetic expression.
                string v = inputValue.ToString();
                Type accessorValueType = ValueType;
                if (accessorValueType == typeof(bool))
                {
                    bool res;
                    if (bool.TryParse(v, out res))
                    {
                        this.Value = res;
                    }
                    else
                    {
                        errorMsg = Localizer.LS("UI.Controls.TypeError", "类型不匹配！");
                        return false;
                    }
                }
                else if (accessorValueType == typeof(double) || accessorValueType == typeof(float))
                {
                    DataTable dt = new DataTable();
                    v = dt.Compute(v, null).ToString(); //解析可能含有数字计算的表达式，例如：（5 + 10^6 * 20）
                    v = double.Parse(v).ToString("F" + ACCURACY); //double类型转换，保证B/X轴输入1.52342e-05结果可以等于$(Value)的0.0000152342

                    //v 是ui输入值
                    if (object.Equals(v, Value.ToString()))
                    {
                        // When the 9-decimal text equals the current value's text, this returns
                        // true without checking or writing.
                        return true;
                    }
                    double d = 0;
                    d = double.Parse(v);
                    // The check sees the input times Multiple, rounded to FormatValue decimals
                    // when set and not negative, but the unscaled value is stored. Example: Multiple 1000 and input
                    // 0.5 checks 500 and stores 0.5.
                    var metricValue = d * this.Multiple;
                    if (FormatValue != null && FormatValue >= 0)
                        metricValue = Math.Round(metricValue, (int)FormatValue);

                    string message = null;
                    // Only a passing check writes d. A failure returns the check message converted
                    // by MetricToSLU_Msg.
                    if (DoCheck(metricValue, ref message))
                    {
                        Value = d;
                    }
                    else
                    {
                        errorMsg = UnitService.MetricToSLU_Msg(message);
                        return false;
                    }
                }
                else if (accessorValueType == typeof(int))
                {
                    int i = 0;
                    DataTable dt = new DataTable();
                    v = dt.Compute(v, null).ToString(); //解析可能含有数字计算的表达式，例如：（5 + 10^6 * 20）
                    // No rounding is applied: "7/2" computes to 3.5, int.Parse fails, and the
                    // input is reported as a type mismatch. With Multiple 2, the input "3" checks
                    // 6 and stores 3.
                    i = int.Parse(v);

                    var metricValue = i * this.Multiple;

                    string message = null;
                    if (DoCheck(metricValue, ref message))
                    {
                        Value = i;
                    }
                    else
                    {
                        errorMsg = UnitService.MetricToSLU_Msg(message);
                        return false;
                    }
                }
                else if (accessorValueType == typeof(uint))
                {
                    uint number = 0;
                    DataTable dt = new DataTable();
                    v = dt.Compute(v, null).ToString(); //解析可能含有数字计算的表达式，例如：（5 + 10^6 * 20）
                    // Negative input such as "-1" makes uint.Parse throw OverflowException, which
                    // is reported as out of range.
                    number = uint.Parse(v);
                    var metricValue = number * this.Multiple;
                    string message = null;
                    if (DoCheck(metricValue, ref message))
                    {
                        Value = number;
                    }
                    else
                    {
                        errorMsg = UnitService.MetricToSLU_Msg(message);
                        return false;
                    }
                }
                else if (accessorValueType.IsEnum)
                {
                    string s = v;
                    string message = null;
                    // The raw text is checked. Enum.Parse then accepts a member name or number,
                    // and an unknown name throws ArgumentException, which the last catch handles.
                    if (DoCheck(s, ref message))
                    {
                        Value = Enum.Parse(accessorValueType, s);
                    }
                    else
                    {
                        errorMsg = UnitService.MetricToSLU_Msg(message);
                        return false;
                    }
                }
                else if (accessorValueType == typeof(string))
                {
                    string s = v;
                    string message = null;
                    if (DoCheck(s, ref message))
                    {
                        Value = s;
                    }
                    else
                    {
                        errorMsg = UnitService.MetricToSLU_Msg(message);
                        return false;
                    }
                }
                else
                {
                    // Values of any other type are written as text without a check.
                    Value = v;
                }

                return true;
            }
            catch (FormatException ex)
            {
                errorMsg = Localizer.LS("UI.Controls.TypeError", "类型不匹配！");
                return false;
            }
            catch (OverflowException ex)
            {
                errorMsg = Localizer.LS("UI.Controls.OverMaxMinValue", "超出该类型最值！");
                return false;
            }
            catch (InvalidExpressionException ex)
            {
                // DataTable.Compute syntax and evaluation errors derive from
                // InvalidExpressionException and end up here as a type mismatch.
                errorMsg = Localizer.LS("UI.Controls.TypeError", "类型不匹配！");
                return false;
            }
            catch (Exception ex)
            {
                // Remaining exceptions pass their message through MetricToSLU_Msg.
                errorMsg = UnitService.MetricToSLU_Msg(ex.Message);
                return false;
            }
        }
        private string GetIngoreInvalidZeroFormatString(int numbers)
        {
            string prefix0 = "0.";
            string character = new string('#', numbers);
            // 3 gives "0.###", so "{0:0.###}" shows 1.5 as "1.5" and 1.23456 as "1.235", dropping
            // trailing zeros.
            return prefix0 + character;
        }
        public string Editor { get; set; }

        public bool DoCheck(object v, ref string errorMsg)
        {
            try
            {
                // A Check attribute was present but produced nothing usable.
                if (hasCheck && Check == null)
                {
                    errorMsg = string.Format(Localizer.LS("UI.Controls.ParameterCheckIsError", "参数构建失败,{0}参数{1}配置异常！"), this.Path, "Check");
                    return false;
                }
                if (Check != null)
                {
                    //已经进行Check逻辑分流
                    if (checkType != CheckType.Check_Func)
                        return CheckInputValue(v.ToString(), checkType, out errorMsg);

                    object preAccessorValue;
                    DataAccessor.PreAccessor.GetMemberValue(out preAccessorValue);
                    // The Lua check receives the value, the parent member's value and the array
                    // index taken from Path (-1 when there is none). The success of the parent
                    // read is ignored.
                    object[] r = DataLua.CallFunction(Check, v, preAccessorValue, ArrayIndex());

                    if (r != null)
                    {
                        // Only a first result whose text is "True" passes; false, nil or any other
                        // value fails. When exactly two values come back, the second becomes the
                        // message.
                        if (r[0].ToString() == bool.TrueString)
                        {
                            return true;
                        }
                        if (r.Length == 2)
                        {
                            errorMsg = string.Format("{0}: {1}", Localizer.LS("UI.Controls.CheckFailed", "验证失败"), r[1].ToString());
                        }
                        else
                        {
                            errorMsg = string.Format("{0}", Localizer.LS("UI.Controls.CheckFailed", "验证失败"));
                        }
                        return false;
                    }
                    // A Lua function that returns nothing counts as a failed check.
                    errorMsg = string.Format("{0}: {1}", Localizer.LS("UI.Controls.CheckFailed", "验证失败"), Localizer.LS("UI.Controls.CheckNotValueReturn", "验证函数没有返回值"));
                    return false;
                }
                // With no Check configured, every value passes.
                return true;
            }
            catch (Exception ex)
            {
                // Lua errors and parse failures inside the check end up here.
                errorMsg = string.Format("{0}: {1}", Localizer.LS("UI.Controls.CheckExcepted", "验证出现异常"), ex.Message);
                return false;
            }
        }

        private bool UpdateLimit(ref string message)
        {
            try
            {
                bool limitChanged = false;
                if (!string.IsNullOrWhiteSpace(lowString))
                {
                    // The bound expression is wrapped in a one-field Lua table so that Lua
                    // resolves globals in it, and the field is then read back as a number.
                    DataLua.DoString("low = { lowTag = " + lowString + ",}");
                    Dictionary<object, object> dic = DataLua.GetTableItemsByPath("low");

                    lowerLimit = double.Parse(dic["lowTag"].ToString());

                    limitChanged = true;
                }

                if (!string.IsNullOrWhiteSpace(upString))
                {
                    DataLua.DoString("up = { upTag = " + upString + ",}");
                    Dictionary<object, object> dic = DataLua.GetTableItemsByPath("up");

                    upperLimit = double.Parse(dic["upTag"].ToString());

                    limitChanged = true;
                }
                // The display bounds are rebuilt only when a bound was actually re-evaluated.
                if (limitChanged)
                    SetDisplayLimit();
                return true;
            }
            catch
            {
                // Any failure stops the check with a configuration message.
                message = string.Format("参数构建失败,{0}参数Check配置异常！", this.Path);
                return false;
            }
        }

        /// <summary>
        /// Holds null, a Lua function, or range or enum text; checkType says which form it takes.
        /// </summary>
        public object Check
        {
            get;
            set;
        }

        private int ArrayIndex()
        {
            // Uses the last '[' in Path: "Axis[3]" gives 3 and "A[2].B" gives 2. No bracket gives
            // -1, and "A[x]" gives 0 because a failed TryParse sets 0.
            int start = Path.LastIndexOf('[');
            if (start == -1)
            {
                return start;
            }

            string[] substr = Path.Substring(start + 1).Split(']');
            int result = -1;
            int.TryParse(substr[0], out result);
            return result;
        }

        #region update lastest set value version

        bool AddSerializableObjectList(MemberAccessor accessor)
        {
            if (accessor == null)
            {
                return false;
            }

            // An accessor with no serializable object adds nothing and returns false.
            var targetObject = SerializationService.GetSerializableObject(accessor);
            if (targetObject == null)
            {
                return false;
            }
            // Accessors that share an owner object add it only once.
            if (!ISerializableObjectList.Contains(targetObject))
            {
                ISerializableObjectList.Add(targetObject);
            }
            return true;
        }

        public string FormatString { get; internal set; }

        public int? FormatValue { get; internal set; }

        private object Format(object value)
        {
            if (value == null)
            {
                return null;
            }

            object tvalue = value;
            if (FormatValue != null && ValueType == typeof(double))
            {
                int fv = FormatValue.Value;
                // Only for double members. -1 truncates (2.7 becomes 2), -2 rounds half away from
                // zero to an int (2.5 becomes 3), and 0 or more rounds to that many decimals (1.25
                // with 1 becomes 1.3).
                if (fv == -1)
                {
                    tvalue = (int)((double)tvalue);
                }
                else if (fv == -2)
                {
                    tvalue = (int)(Math.Round((double)tvalue, 0, MidpointRounding.AwayFromZero));
                }
                else if (fv >= 0)
                {
                    tvalue = Math.Round((double)tvalue, fv, MidpointRounding.AwayFromZero);
                }
            }

            if (!string.IsNullOrEmpty(FormatString))
            {
                // A format string, when present, is applied after the rounding above and wins over
                // the bool text below.
                return string.Format(FormatString, tvalue);
            }

            if (ValueType == typeof(bool))
            {
                // Booleans are shown as localized yes and no.
                if (tvalue.ToString().ToUpper() == "TRUE")
                {
                    tvalue = Localizer.LS("UI.Controls.Dialog_Yes", "是"); //Is
                }
                else if (tvalue.ToString().ToUpper() == "FALSE")
                {
                    tvalue = Localizer.LS("UI.Controls.Dialog_No", "否"); //No
                }
            }
            return tvalue;
        }

        public MemberAccessor DataAccessor { get; set; }

        /// <summary>
        /// 是否是机床参数
        /// </summary>
        public bool IsMachineParam { get; private set; }

        void InitSerializableObjectList(MemberAccessor accessor)
        {
            if (accessor == null)
            {
                return;
            }

            // Referenced accessors are gathered only when the accessor itself yielded an object.
            if (!AddSerializableObjectList(accessor))
            {
                return;
            }

            // 如果这个对象存在数据引用关系（如：Axis.UsedMotor是Motor.Motors的引用）
            if (accessor.RefAccessorList == null)
            {
                return;
            }

            foreach (var currAccessor in accessor.RefAccessorList)
            {
                // Each referenced accessor adds its object when it has one; failures are ignored.
                AddSerializableObjectList(currAccessor);
            }
        }
        #endregion
    }
}
