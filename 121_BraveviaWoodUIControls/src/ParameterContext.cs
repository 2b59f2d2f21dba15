/*
 * Wraps one Phoenix parameter path for editing in the UI. It resolves the path to a MemberAccessor
 * and reads its attributes (name, unit, format, multiplier, check and condition rules). It then
 * exposes the value in three shapes: raw (Value), display (DisplayValue) and editing
 * (InputDisplayValue, EditValue). Writes go through SetValue: edit condition first, then type
 * parsing, unit and multiplier handling, and range, enum or Lua validation, before the accessor is
 * written and marked for saving. Contexts are cached per path by Create, must be given a path
 * before Value means anything, and follow external changes via Phoenix.ValueChanged until Dispose
 * unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.UI.Interactions;

namespace Bravevia.Wood.UI.Controls
{
    using Phoenix = Bravevia.Phoenix.Framework.Phoenix;

    /// <summary>
    /// Instances are normally obtained through Create so each path shares one context. After the
    /// bare constructor, DataAccessor is null until Path or SetContext is set, and Value returns
    /// null until then.
    /// </summary>
    public class ParameterContext : InputDataContext, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// 条件名称
        /// </summary>
        private const string conditionName = "Scripts.EditCondition";

        /// <summary>
        /// Keyed by the exact path string given to Create, so two different spellings of the same
        /// parameter produce two separate contexts.
        /// </summary>
        internal static Dictionary<string, ParameterContext> ParameterContextDics = new Dictionary<string, ParameterContext>();

        /// <summary>
        /// 获取参数上下文信息，跟路径保持一致。
        /// </summary>
        /// <param name="luapath"></param>
        /// <returns></returns>
        internal static ParameterContext Create(string luapath)
        {
            // A cached non-null context is reused, so attribute parsing and Lua function creation
            // run only once per path.
            if (ParameterContextDics.ContainsKey(luapath) && ParameterContextDics[luapath] != null)
                return ParameterContextDics[luapath];
            try
            {
                // The context is cached only after SetContext succeeds. If parsing throws, for
                // example because no accessor exists for the path, nothing is cached and the
                // caller gets null after a logged warning.
                ParameterContext context = new ParameterContext();
                context.SetContext(luapath);
                ParameterContextDics.Add(luapath, context);
                return context;
            }
            catch (System.Exception ex)
            {
                Log.Warning(string.Format(Localizer.LS("UI.Controls.ParameterContext_PathError", "ParameterContext解析Path路径错误! 异常信息:{0}"), ex.Message));
                return null;
            }

        }
        /// <summary>
        /// 连接数据上下文
        /// </summary>
        /// <param name="luapath"></param>
        /// <param name="context"></param>
        internal static bool TryGetParameterContext(string luapath, out ParameterContext context)
        {
            context = null;
            // Only looks up the cache and never creates a context, unlike Create.
            if (ParameterContextDics.ContainsKey(luapath) && ParameterContextDics[luapath] != null)
            {
                context = ParameterContextDics[luapath];
                return true;
            }
            return false;
        }
        /// <summary>
        /// 参数是否可编辑
        /// </summary>
        private object editCondition = null;

        /// <summary>
        /// ParameterContext的edit条件检查
        /// </summary>
        /// <param name="lua"></param>
        /// <param name="condition"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        private bool EditCondition(LuaNet.NLua lua, object condition, ref string errorMsg, string conditionTag = null)
        {
            object[] results;

            // With no tag the Lua function is called with no arguments; otherwise the tag is its
            // only argument.
            if (string.IsNullOrWhiteSpace(conditionTag))
            {
                results = lua.CallFunction(condition);
            }
            else
            {
                results = lua.CallFunction(condition, conditionTag);
            }

            // A null result is treated as a broken condition configuration and counts as "not
            // editable".
            if (results == null)
            {
                errorMsg = Localizer.LS("UI.Controls.ParameterConditionHaveError", "参数的条件配置有错误！");
                return false;
            }
            else
            {
                // A second return value becomes the message, so a Lua function returning false
                // plus a reason shows that reason to the user.
                if (results.Length > 1)
                    errorMsg = results[1].ToString();


                // The first return value must be a Lua boolean. A non-boolean value or an empty
                // array throws here, and CheckCondition catches that and turns it into an error
                // message.
                return (bool)results[0];
            }
        }

        /// <summary>
        /// Same localized yes/no strings that the display getters produce for booleans and that the
        /// EditValue setter maps back to "True" and "False".
        /// </summary>
        public List<string> BoolList { get; } = new List<string> { Localizer.LS("UI.Controls.Dialog_Yes", "是"), Localizer.LS("UI.Controls.Dialog_No", "否") };

        /// <summary>
        /// Fixed 20-entry integer list exposed as a read-only property.
        /// </summary>
        public List<int> ColorList { get; } = new List<int> { 0x000000, 0x800000, 0x008000, 0x808000, 0x000080, 0x800080, 0x008080, 0xC0C0C0, 0xC0DCC0, 0xA6CAF0,
        0xFFFBF0, 0xA0A0A4, 0x808080, 0xFF0000, 0x00FF00, 0xFFFF00, 0x0000FF, 0xFF00FF, 0x00FFFF, 0xFFFFFF };

        /// <summary>
        /// ParameterContext构造
        /// </summary>
        public ParameterContext()
        {
            // Uses the shared Scripts.Lua interpreter, so functions defined later by
            // ParseLuaFunction are created in that same global Lua state.
            DataLua = Scripts.Lua;
            // A global CheckParam function, if present, is the default validator. Anything that is
            // not a Lua function is dropped to null. A Check attribute in DoParseItems replaces
            // this default.
            Check = DataLua["CheckParam"];
            Check = LuaNet.NLua.IsLuaFunction(Check) ? Check : null;

            // The global edit condition is fetched by a fixed name and is used only when this
            // parameter has no Condition attribute of its own (see CheckCondition).
            editCondition = Scripts.Lua.GetFunction(conditionName);
            // Phoenix.ValueChanged is a static event, so it keeps a reference to this instance
            // until Dispose unsubscribes.
            Phoenix.ValueChanged += OnDataChanged;
        }

        public LuaNet.NLua DataLua { get; protected set; }

        private bool isModify = false;
        public bool IsModify
        {
            get
            {
                return isModify;
            }
            set
            {
                // Notifies only on a real change. The Value setter sets this to true after each
                // successful write.
                if (value == IsModify)
                    return;
                isModify = value;
                OnPropertyChanged("IsModify");
            }
        }
        /// <summary>
        /// 参数路径
        /// </summary>
        private string path;
        public override string Path
        {
            get
            {

                return path;
            }
            set
            {
                try
                {
                    // Null or empty assignments are ignored and keep the current context.
                    if (string.IsNullOrEmpty(value))
                        return;
                    // On failure the error is logged instead of thrown. Because DoParse stores the
                    // new path before looking up the accessor, a failed set leaves Path updated
                    // but DataAccessor null.
                    SetContext(value);
                }
                catch (System.Exception ex)
                {
                    Log.Error(string.Format("ParameterContext.Path.Set({0}) error:{1}.", value, ex.Message));
                }
            }
        }
        /// <summary>
        /// 用于显示路径信息
        /// </summary>
        public string DisplayPath { get; set; }
        /// <summary>
        /// 上下文信息
        /// </summary>
        /// <param name="path"></param>
        public void SetContext(string path)
        {
            // Public entry point that, unlike the Path setter, lets parse exceptions reach the
            // caller; Create relies on that to decide whether to cache.
            DoParse(path);
        }

        #region 路径分析
        /// <summary>
        /// 解析路径
        /// </summary>
        /// <param name="path"></param>
        protected virtual void DoParse(string path)
        {
            // The field is stored first because the accessor lookup below reads it back through
            // Path.
            this.path = path;
            // Every occurrence of Phoenix.Prefix_G is removed for display only; the full path is
            // still used for lookup and for ArrayIndex.
            DisplayPath = path.Replace(Phoenix.Prefix_G, "");

            DataAccessor = Phoenix.GetAccessor(Path);
            if (DataAccessor == null)
            {
                throw new System.Exception("没有找到参数数据访问器： " + Path);
            }

            // rawPath is what OnDataChanged compares against each event's RawPath to decide
            // whether to refresh.
            rawPath = DataAccessor.PhoenixPath_Raw;
            Dictionary<string, object> attrs = AttrService.GetAttrs(DataAccessor);
            // With no attributes, DoParseItems is skipped entirely, so ConvertFormat and
            // SetDisplayLimit also do not run for this parameter.
            if (attrs.Any())
                DoParseItems(attrs);

            // Name and Desc fall back to the full path when the attributes left them blank.
            if (string.IsNullOrWhiteSpace(Name))
                Name = path;
            if (string.IsNullOrWhiteSpace(Desc))
                Desc = path;
        }
        private void DoParseItems(Dictionary<string, object> attrs)
        {
            foreach (var item in attrs)
            {
                // Null or whitespace values are skipped, so an attribute can never clear a
                // property that already has a value; unknown keys fall to the default case and are
                // ignored.
                if (item.Value == null)
                    continue;

                string key = item.Key.ToString();
                string value = item.Value.ToString();
                if (string.IsNullOrWhiteSpace(value))
                    continue;

                switch (key)
                {
                    case "Number":
                        Number = value;
                        break;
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

                    case "Tag":
                        // A comma list such as "A, B" becomes ["A","B"] after trimming and
                        // replaces the default "All" tag list.
                        List<string> tags = value.Split(new char[] { ',' }).ToList();
                        for (int i = 0; i < tags.Count; i++)
                        {
                            tags[i] = tags[i].Trim();
                        }
                        Tags = tags;
                        break;

                    case "Editor":
                        Editor = value;
                        break;

                    case "EffectTime":
                        EffectTime = value;
                        break;
                    case "Multiple":
                       // Non-numeric text makes double.Parse throw. The exception propagates out
                       // of DoParse to Create or the Path setter, which log it.
                       Multiple = double.Parse(value);
                        // Zero is normalized to 1 because Multiple is a divisor in SetValue and a
                        // factor in the display getters.
                        if (Multiple == 0)
                        {
                            Multiple = 1;
                        }
                        break;
                    case "Check":
                        // For literal range or enum rules this returns the rule text itself, so
                        // Check is non-null; checkType then tells DoCheck not to call it as a
                        // function.
                        Check = ParseLuaFunction(value, "Check");
                        break;
                    case "Condition":
                        Condition = ParseLuaFunction(value, "Condition");
                        break;
                    default:
                        break;

                }
            }
            // Runs after the loop so that rounding and format settings, and any limits parsed from
            // Check, are all known regardless of attribute order.
            ConvertFormat();

            SetDisplayLimit();
        }

        internal void ConvertFormat()
        {
            // Applies only when a non-zero unit system is active and the format has a positive
            // decimal count. For example, "%f2" (FormatValue 2, "{0:f2}") becomes 3 and "{0:f3}".
            if (UnitService.UnitSystem == 0)
                return;
            if (FormatValue == null || FormatValue <= 0)
                return;

            FormatValue = FormatValue + 1;

            // A bare "%f" has FormatValue 3 but no FormatString. It becomes 4 here, and Format
            // only rounds to 4 places without building a format string.
            if (FormatString != null)
            {
                FormatString = "{0:f" + FormatValue + "}";
            }
        }
        internal void SetDisplayLimit()
        {
            // NeedConvert comes from the base class. Converted limits also pass through Format so
            // they match the rounding of displayed values. Limits that were never parsed show as
            // 0.
            if (NeedConvert)
            {
                displayUpperLimit = Format(UnitService.MetricToSLU(upperLimit, actualUnit)).ToString();
                displayLowerLimit = Format(UnitService.MetricToSLU(lowerLimit, actualUnit)).ToString();
            }
            else
            {
                displayUpperLimit = upperLimit.ToString();
                displayLowerLimit = lowerLimit.ToString();
            }
        }

        internal object ParseLuaFunction(string funcString, string funcName)
        {
            try
            {
                // hasCheck is set before parsing. If the Check text is malformed, Check ends up
                // null while hasCheck stays true, and DoCheck then rejects input with a
                // configuration error instead of skipping validation.
                if (funcName == "Check")
                {
                    hasCheck = true;
                }

                // Text in brace form is a range or enum rule, not Lua code, and is returned as-is.
                if (ParseFuncString(funcString))
                    return funcString;

                // Otherwise the text is a Lua function expression assigned to a global named after
                // the attribute. The reference obtained next is what this context keeps.
                DataLua.DoString(funcName + "=" + funcString);
                object func = DataLua.GetFunction(funcName);
                return LuaNet.NLua.IsLuaFunction(func) ? func : null;
            }
            catch
            {
                Log.Warning(string.Format("参数构建失败,{0}参数{1}配置异常！", Path, funcName));
                return null;
            }
        }


        /// <summary>
        /// Bounds that mention Phoenix.Prefix_G are kept as text here and evaluated in Lua on every
        /// check by UpdateLimit, so they can follow other parameters.
        /// </summary>
        private string lowString;
        private string upString;

        private bool ParseFuncString(string funcString)
        {
            // Only text starting with "{" is treated as a literal rule.
            if (!funcString.StartsWith("{"))
                return false;
            #region 匹配L,G
            //L,G
            string lgPattern1 = @"(?<=L\s*=).*?(?=,)|(?<=G\s*=).*?(?=})";
            //LE, G
            string lgPattern2 = @"(?<=LE\s*=).*?(?=,)|(?<=G\s*=).*?(?=})";
            //L,GE
            string lgPattern3 = @"(?<=L\s*=).*?(?=,)|(?<=GE\s*=).*?(?=})";
            //LE,  GE
            string lgPattern4 = @"(?<=LE\s*=).*?(?=,)|(?<=GE\s*=).*?(?=})";

            // Each pattern captures the text after the lower key up to the next comma and after
            // the upper key up to "}". For example, "{L=0, G=100}" matches pattern 1 as "0" and
            // "100", giving Check_L_G, which CheckInputValue treats as 0 < x < 100.
            MatchCollection collection = null;
            if ((collection = Regex.Matches(funcString, lgPattern1)).Count >= 2)
            {
                checkType = CheckType.Check_L_G;
            }
            else if ((collection = Regex.Matches(funcString, lgPattern2)).Count >= 2)
            {
                checkType = CheckType.Check_LE_G;
            }
            else if ((collection = Regex.Matches(funcString, lgPattern3)).Count >= 2)
            {
                checkType = CheckType.Check_L_GE;
            }
            else if ((collection = Regex.Matches(funcString, lgPattern4)).Count >= 2)
            {
                checkType = CheckType.Check_LE_GE;
            }
            #endregion

            DataTable dataTable = new DataTable();
            // If no pattern gives two matches, collection holds the last pattern's result and the
            // text is handled as an enum list below. Matches come in text order, so the lower key
            // must appear before the upper one.
            if (collection.Count >= 2)
            {
                string lower = collection[0].Value.Trim();
                string upper = collection[1].Value.Trim();
                if (lower.Contains(Phoenix.Prefix_G))
                {
                    lowString = lower;
                }
                else
                {
                    // DataTable.Compute evaluates arithmetic, so "L=2*5" gives a lower limit of
                    // 10.
                    lowerLimit = double.Parse(dataTable.Compute(lower.Trim(), null).ToString());
                }
                if (upper.Contains(Phoenix.Prefix_G))
                {
                    upString = upper.Trim();
                }
                else
                {
                    upperLimit = double.Parse(dataTable.Compute(upper.Trim(), null).ToString());
                }
                return true;
            }

            // Splits on commas and braces. For example, "{1, 2, 4}" yields "1", "2" and "4". Each
            // entry is computed and parsed as an int; a non-integer entry throws, ParseLuaFunction
            // catches it, and Check is left null.
            string[] enums = funcString.Split(new char[] { ',', '{', '}' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (enums.Length <= 0)
                return false;
            foreach (string s in enums)
            {
                string entryValue = dataTable.Compute(s.Trim(), null).ToString();
                enumLimits.Add(int.Parse(entryValue).ToString());
            }

            checkType = CheckType.Check_Enum;
            return true;
        }

        private bool CheckInputValue(string s, CheckType r, out string errorMsg)
        {
            errorMsg = string.Empty;
            // Enum entries are compared as exact strings, so an input of "01" does not match a
            // stored "1".
            if (r == CheckType.Check_Enum)
            {               
                foreach (string e in enumLimits)
                {
                    if (s == e)
                        return true;
                }
                errorMsg = Localizer.LS("UI.Controls.InvalidValue", "验证失败: 不是一个有效的值");
                return false;
            }

            // Non-numeric input throws here, and DoCheck's catch turns that into an "exception
            // during validation" message.
            double inputValue = double.Parse(s);

            // Dynamic bounds are refreshed before comparing, so a bound that depends on another
            // parameter uses that parameter's current value.
            if (!UpdateLimit(ref errorMsg))
                return false;

            switch (r)
            {
                // Bound types differ only in strict versus inclusive comparison. Each failure
                // message shows the display limits and Unit, using bracket styles that match the
                // bound type.
                case CheckType.Check_L_G:
                    if (inputValue > lowerLimit && inputValue < upperLimit)
                        return true;
                    errorMsg = string.Format(Localizer.LS("UI.Controls.ParamInputValueRange_OMin_OMax", "验证失败: 输入值应在({0},{1}){2}之间"), displayLowerLimit, displayUpperLimit, Unit);
                    break;
                case CheckType.Check_LE_GE:
                    if (inputValue >= lowerLimit && inputValue <= upperLimit)
                        return true;
                    errorMsg = string.Format(Localizer.LS("UI.Controls.InputRange", "验证失败: 输入值应在[{0},{1}]{2}之间"), displayLowerLimit, displayUpperLimit, Unit);
                    break;
                case CheckType.Check_L_GE:
                    if (inputValue > lowerLimit && inputValue <= upperLimit)
                        return true;
                    errorMsg = string.Format(Localizer.LS("UI.Controls.ParamInputValueRange_OMin_IMax", "验证失败: 输入值应在({0},{1}]{2}之间"), displayLowerLimit, displayUpperLimit, Unit);
                    break;
                case CheckType.Check_LE_G:
                    if (inputValue >= lowerLimit && inputValue < upperLimit)
                        return true;
                    errorMsg = string.Format(Localizer.LS("UI.Controls.ParamInputValueRange_IMin_OMax", "验证失败: 输入值应在[{0},{1}){2}之间"), displayLowerLimit, displayUpperLimit, Unit);
                    break;
                // Reached only for a checkType that is not one of the four range kinds; DoCheck
                // sends Check_Func elsewhere and enum is handled above.
                default:
                    errorMsg = string.Format(Localizer.LS("UI.Controls.ParameterCheckIsError", "参数构建失败,{0}参数{1}配置异常！"),
                                                                                                         Path, "Check");
                    break;
            }
            return false;
        }
        /// <summary>
        /// 解析ParamFormat
        /// </summary>
        /// <param name="format"></param>
        public void DoParseFormat(string format)
        {
            // Both settings are reset first, so a new format fully replaces the old one, and an
            // unrecognized prefix leaves both null.
            FormatValue = null;
            FormatString = null;
            if (string.IsNullOrEmpty(format))
                return;

            if (format.StartsWith("%d"))
            {
                // Format truncates double values to int for -1.
                FormatValue = -1;//-1代表整数
            }
            else if (format.StartsWith("%f"))
            {
                int len = format.Length;
                if (len == 2)
                {
                    // A bare "%f" sets rounding to 3 places but no FormatString, so Format returns
                    // the rounded number rather than a string.
                    FormatValue = 3;//100.000
                    return;
                }

                string s = format.Substring(2, len - 2);
                int v = -1;
                // "%f2" gives FormatValue 2 and "{0:f2}". Unparsable digits, or -1, leave both
                // settings null.
                if (int.TryParse(s, out v))
                {
                    if (v == -1)
                        return;
                    FormatValue = v;
                    FormatString = "{0:f" + v + "}";
                }
            }
            else if (format.StartsWith("%x"))
            {
                // -2 makes Format round the double to an int before the hex format string is
                // applied.
                FormatValue = -2; ;//-2代表整数
                FormatString = "{0:x}";
            }
            else if (format.StartsWith("%X"))
            {
                FormatValue = -2;  ;//-2代表整数
                FormatString = "{0:X}";
            }
            else if (format.StartsWith("%e"))
            {
                // Exponent formats set only FormatString, so no rounding happens before
                // formatting.
                FormatString = "{0:e}";
            }
            else if (format.StartsWith("%E"))
            {
                FormatString = "{0:E}";
            }
        }
        #endregion

        /// <summary>
        /// 检查参数是否储存
        /// </summary>
        /// <param name="accessor"></param>
        /// <returns></returns>
        private bool DoSave(MemberAccessor accessor)
        {
            // Fails only for a null accessor. When no serializable object exists, nothing is
            // flagged and the call still reports success.
            if (accessor == null)
                return false;

            ISerializableObject serialize = SerializationService.GetSerializableObject(accessor);
            if (serialize != null)
            {
                serialize.Save = true;
            }

            return true;
        }

        #region 获取/设置值

        public override object Value
        {
            get
            {
                if (DataAccessor == null)
                    return null;
                object value;

                // Every successful read refreshes previousValue, which the setter uses to skip
                // assignments equal to the last value read.
                if (DataAccessor.GetMemberValue(out value))
                {
                    previousValue = value;
                    return value;
                }
                return null;
            }
            set
            {
                if (object.Equals(previousValue, value))
                    return;
                if (DataAccessor == null)
                    return;

                // A rejected write stops here, so there is no notification, no IsModify change and
                // nothing is marked for saving.
                if (!DataAccessor.SetMemberValue(value))
                    return;

                // Update reads Value back, which also refreshes previousValue and raises the
                // change notifications.
                Update();
                IsModify = true;

                if (!DoSave(DataAccessor))
                {
                    Log.Warning(string.Format("参数{0}无法保存！", path));
                    return;
                }

                // Accessors that reference this one are flagged for saving too, so dependent data
                // is persisted with it.
                if (DataAccessor.RefAccessorList != null)
                {
                    foreach (MemberAccessor accessor in DataAccessor.RefAccessorList)
                    {
                        DoSave(accessor);
                    }
                }
            }
        }
        public override bool SetValue(object inputValue, ref string errorMsg)
        {
            try
            {

                // The edit condition is checked before anything else, so a locked parameter
                // rejects even invalid input with the condition message.
                if (!CheckCondition(ref errorMsg))
                {
                    if (string.IsNullOrWhiteSpace(errorMsg))
                        errorMsg = Localizer.LS("UI.Controls.CurrentNotModifyParameter", "当前状态下参数不允许修改！");
                    return false;
                }
                if (inputValue == null)
                {
                    errorMsg = Localizer.LS("UI.Controls.NullIsError", "不可以为空值！");
                    return false;
                }

                // The ColorEditor path writes the raw object without parsing or any Check
                // validation.
                if (Editor == "ColorEditor")
                {
                    Value = inputValue;
                    return true;
                }

                string sValue = inputValue.ToString();

                Type valueType = ValueType;
                if (valueType == typeof(bool))
                {
                    bool bValue;
                    // Boolean.TryParse ignores case. Localized yes/no text is converted to "True"
                    // or "False" by the EditValue setter before reaching here.
                    if (Boolean.TryParse(sValue, out bValue))
                    {
                        Value = bValue;
                    }
                    else
                    {
                        errorMsg = Localizer.LS("UI.Controls.TypeError", "类型不匹配！");
                        return false;
                    }
                }
                else if (valueType == typeof(double) || valueType == typeof(float))
                {
                    //处理运算表达式
                    DataTable dt = new DataTable();
                    // Arithmetic input is evaluated first, so "1+2" becomes "3".
                    sValue = dt.Compute(sValue, null).ToString();
                    //处理精度
                    double v = double.Parse(sValue);
                    // The value is rounded to ACCURACY digits, the same format InputDisplayValue
                    // uses for doubles. Re-entering the currently shown value therefore compares
                    // equal and returns success without writing.
                    sValue = v.ToString("F" + ACCURACY);
                    //检查值是否与上一次相同
                    if (sValue.Equals(InputDisplayValue))
                        return true;
                    //处理单位
                    double dValue = 0;
                    dValue = double.Parse(sValue);
                    // The value is converted from display units to metric before validation, so
                    // Check rules and limits see metric values.
                    dValue = UnitService.MetricFromSLU(dValue, actualUnit);
                    //处理倍数
                    string msg = null;
                    if (DoCheck(dValue, ref msg))
                    {
                        double multiple = Multiple;
                        if (multiple == 0)
                        {
                            multiple = 1;
                        }
                        // The value is divided by Multiple only after validation, so limits apply
                        // to the entered scale. For example, with Multiple 1000, an input of 2 is
                        // checked as 2 and stored as 0.002.
                        dValue = dValue / multiple;
                        Value = dValue;
                    }
                    else
                    {
                        errorMsg = UnitService.MetricToSLU_Msg(msg);
                        return false;
                    }
                }
                else if (valueType == typeof(int))
                {
                    int iValue = 0;
                    //处理运算表达式
                    DataTable dt = new DataTable();
                    sValue = dt.Compute(sValue, null).ToString();
                    // A non-integer result such as "7/2" becoming "3.5" makes int.Parse throw
                    // FormatException, which is reported as a type mismatch.
                    iValue = int.Parse(sValue);
                    //处理倍数
                    string msg = null;
                    if (DoCheck(iValue, ref msg))
                    {
                        double multiple = Multiple;
                        if (multiple == 0)
                        {
                            multiple = 1;
                        }
                        // The cast truncates; with Multiple 2, an input of 5 is stored as 2.
                        iValue = (int)(iValue / multiple);
                        Value = iValue;
                    }
                    else
                    {
                        errorMsg = UnitService.MetricToSLU_Msg(msg);
                        return false;
                    }
                }
                else if (valueType == typeof(uint))
                {
                    uint uValue = 0;

                    //处理运算表达式
                    DataTable dt = new DataTable();
                    sValue = dt.Compute(sValue, null).ToString();
                    // Negative input such as "-1" throws OverflowException here, which is reported
                    // as out of range.
                    uValue = uint.Parse(sValue);
                    //处理倍数
                    string msg = null;
                    if (DoCheck(uValue, ref msg))
                    {
                        double multiple = Multiple;
                        if (multiple == 0)
                        {
                            multiple = 1;
                        }
                        uValue = (uint)(uValue / multiple);
                        Value = uValue;
                    }
                    else
                    {
                        errorMsg = UnitService.MetricToSLU_Msg(msg);
                        return false;
                    }
                }
                else if (valueType.IsEnum)
                {
                    var v = sValue;
                    string msg = null;
                    if (DoCheck(v, ref msg))
                    {
                        // Enum.Parse accepts either a member name or its numeric text, after
                        // DoCheck has accepted the string.
                        Value = Enum.Parse(valueType, v);
                    }
                    else
                    {
                        errorMsg = UnitService.MetricToSLU_Msg(msg);
                        return false;
                    }
                }
                else if (valueType == typeof(string))
                {
                    var v = sValue;
                    string msg = null;
                    if (DoCheck(v, ref msg))
                    {
                        Value = v;
                    }
                    else
                    {
                        errorMsg = UnitService.MetricToSLU_Msg(msg);
                        return false;
                    }
                }
                else
                {
                    // Other value types are written as the raw string with no validation.
                    Value = sValue;
                }
                return true;
            }
            catch (System.FormatException)
            {
                errorMsg = Localizer.LS("UI.Controls.TypeError", "类型不匹配！");
                return false;
            }
            catch (System.OverflowException)
            {
                errorMsg = Localizer.LS("UI.Controls.OverMaxMinValue", "超出该类型最值！");
                return false;
            }
            catch (System.Data.InvalidExpressionException)
            {
                errorMsg = Localizer.LS("UI.Controls.TypeError", "类型不匹配！");
                return false;
            }
            catch (System.Exception ex)
            {
                errorMsg = UnitService.MetricToSLU_Msg(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// 输入框值。
        /// </summary>
        public override object InputDisplayValue
        {
            get
            {
                var value = Value;

                // Any non-empty Editor shows the raw value, leaving presentation to that editor.
                if (!string.IsNullOrWhiteSpace(Editor))
                {
                    return value;
                }

                if (ValueType == typeof(bool))
                {
                    if (value.ToString().ToUpper() == bool.TrueString.ToUpper())
                    {
                        value = Localizer.LS("UI.Controls.Dialog_Yes", "是");
                    }
                    else if (value.ToString().ToUpper() == bool.FalseString.ToUpper())
                    {
                        value = Localizer.LS("UI.Controls.Dialog_No", "否");
                    }
                    return value;
                }

                // Unit conversion happens first, then the Multiple scaling. The double result is a
                // fixed 9-decimal string, which SetValue compares against.
                if (NeedConvert)
                {
                    double d;
                    if (double.TryParse(value.ToString(), out d))
                    {
                        value = UnitService.MetricToSLU(d, actualUnit);
                    }
                }
                if (ValueType == typeof(double))
                {
                    // Multiple left at 0 because no attribute was set is written back as 1 here.
                    if (Multiple == 0)
                    {
                        Multiple = 1;
                    }
                    double dValue = double.Parse(value.ToString()) * Multiple;
                    value = dValue.ToString("F" + ACCURACY);
                }
                return value;
            }
        }


        private string rawPath = string.Empty;

        /// <summary>
        /// Last value announced by Update, used to suppress duplicate notifications.
        /// </summary>
        private object oldValue = null;

        /// <summary>
        /// Shared by SetValue and InputDisplayValue so their F9 strings compare equal for the same
        /// number.
        /// </summary>
        private const int ACCURACY = 9;
        private void OnDataChanged(object sender, System.EventArgs args)
        {
            var e = args as Phoenix.ValueChangedEventArgs;
            // Other event argument types are ignored. Only changes whose RawPath equals this
            // parameter's raw path trigger a refresh.
            if (e != null)
            {
                if (string.Equals(rawPath, e.RawPath))
                {
                    Update();
                }
            }
        }
        /// <summary>
        /// 编辑值。
        /// </summary>
        private object editValue;
        public object EditValue
        {
            get
            {
                // Each branch stores its result in editValue, so the setter can ignore a binding
                // writing back the value it just read.
                var value = Value;
                
                if (!string.IsNullOrWhiteSpace(Editor))
                {
                    return editValue = value;
                }

                if (ValueType == typeof(bool))
                {
                    if (value.ToString().ToUpper() == bool.TrueString.ToUpper())
                    {
                        value = Localizer.LS("UI.Controls.Dialog_Yes", "是");
                    }
                    else if (value.ToString().ToUpper() == bool.FalseString.ToUpper())
                    {
                        value = Localizer.LS("UI.Controls.Dialog_No", "否");
                    }
                    return editValue = value;
                }


                // The value is scaled by Multiple first and then converted to display units, and
                // it stays numeric rather than a formatted string.
                if (ValueType == typeof(double))
                {
                    if (Multiple == 0)
                    {
                        Multiple = 1;
                    }
                    value = double.Parse(value.ToString()) * Multiple;
                }
                if (NeedConvert)
                {
                    double d;
                    if (double.TryParse(value.ToString(), out d))
                    {
                        value = UnitService.MetricToSLU(d, actualUnit);
                    }
                }
                return editValue = value;
            }

            set
            {
                string errMsg = string.Empty;
                // A failed condition is only logged and the assignment is dropped without an
                // exception.
                if (!CheckCondition(ref errMsg))
                {
                    Log.Warning(errMsg);
                    return;
                }

                if (value == null || value.Equals(editValue))
                    return;

                // Localized yes/no text from BoolList is mapped back to the strings
                // Boolean.TryParse understands.
                if (value.ToString() == Localizer.LS("UI.Controls.Dialog_Yes", "是"))
                {
                    value = "True";
                }
                else if (value.ToString() == Localizer.LS("UI.Controls.Dialog_No", "否"))
                {
                    value = "False";
                }

                string msg = null;
                // Validation failures are thrown with SetValue's message. editValue is updated
                // only after a successful write.
                if (!SetValue(value, ref msg))
                {
                    throw new System.Exception(msg);
                }
                editValue = value;
            }
        }
        /// <summary>
        /// 显示到界面的值
        /// </summary>
        public override object DisplayValue
        {
            get
            {
                var value = Value;

                if (!string.IsNullOrWhiteSpace(Editor))
                {
                    return value;
                }

                // The value is scaled by Multiple, then any numeric value is converted to display
                // units, and Format applies the rounding and format string.
                if (ValueType == typeof(double))
                {
                    if (Multiple == 0)
                    {
                        Multiple = 1;
                    }
                    value = double.Parse(value.ToString()) * Multiple;
                }
                double dValue;
                if (double.TryParse(value.ToString(), out dValue))
                {
                    value = UnitService.MetricToSLU(dValue, actualUnit);
                }
                return Format(value);
            }
        }

        #endregion

        #region 状态改变时需要反映到界面上
        public void Update()
        {
            // Repeated change events with unchanged data raise nothing. Value is read again for
            // oldValue, which also refreshes previousValue.
            if (object.Equals(oldValue, Value))
                return;

            oldValue = Value;
            // All three bound views are notified together because each is derived from the same
            // underlying value.
            OnPropertyChanged("Value");
            OnPropertyChanged("DisplayValue");
            OnPropertyChanged("EditValue");
        }
        #endregion

        /// <summary>
        /// Any non-empty value makes the display getters return the raw value. The exact text
        /// "ColorEditor" also bypasses parsing and validation in SetValue.
        /// </summary>
        public string Editor { get; set; }

        /// <summary>
        /// 校验上限
        /// </summary>
        private double upperLimit = 0;

        /// <summary>
        /// 校验下限
        /// </summary>
        private double lowerLimit = 0;

        /// <summary>
        /// 显示的校验上限
        /// </summary>
        private string displayUpperLimit = string.Empty;

        /// <summary>
        /// 显示的校验下限
        /// </summary>
        private string displayLowerLimit = string.Empty;


        /// <summary>
        /// 可选取的枚举
        /// </summary>
        private List<string> enumLimits = new List<string>();

        /// <summary>
        /// 校验方式
        /// </summary>
        private CheckType checkType = CheckType.Check_Func;

        /// <summary>
        /// 当前参数是否做检查
        /// </summary>
        private bool hasCheck = false;

        #region 参数校验方法
        public bool DoCheck(object v, ref string errorMsg)
        {
            try
            {
                // A Check attribute that failed to parse blocks all input rather than silently
                // accepting it.
                if (hasCheck && Check == null)
                {
                    errorMsg = string.Format(Localizer.LS("UI.Controls.ParameterCheckIsError", "参数构建失败,{0}参数{1}配置异常！"), Path, "Check");
                    return false;
                }

                // With no Check at all, every value passes.
                if (Check != null)
                {
                    if (checkType != CheckType.Check_Func)
                        return CheckInputValue(v.ToString(), checkType, out errorMsg);

                    object preValue;
                    // The Lua function receives the new value, the value from
                    // DataAccessor.PreAccessor and the index from ArrayIndex, in that order.
                    DataAccessor.PreAccessor.GetMemberValue(out preValue);

                    //调用脚本的lua函数。
                    object[] results = DataLua.CallFunction(Check, v, preValue, ArrayIndex());
                    if (results != null)
                    {
                        // Only a first result whose text is exactly "True" passes. A two-value
                        // return such as false plus "too big" becomes "验证失败: too big".
                        if (results[0].ToString() == bool.TrueString)
                        {
                            return true;
                        }

                        if (results.Length == 2)
                        {
                            errorMsg = string.Format("{0}: {1}", Localizer.LS("UI.Controls.CheckFailed", "验证失败"), results[1].ToString());
                        }
                        else
                        {
                            errorMsg = string.Format("{0}", Localizer.LS("UI.Controls.CheckFailed", "验证失败"));
                        }

                        return false;
                    }
                    errorMsg = string.Format("{0}: {1}", Localizer.LS("UI.Controls.CheckFailed", "验证失败"), Localizer.LS("UI.Controls.CheckNotValueReturn", "验证函数没有返回值"));
                    return false;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                // Any exception during validation, including parse errors from CheckInputValue,
                // becomes a failure carrying the exception message.
                errorMsg = string.Format("{0}: {1}", Localizer.LS("UI.Controls.CheckExcepted", "验证出现异常"), ex.Message);
            }
            return false;
        }

        private bool UpdateLimit(ref string message)
        {
            try
            {
                bool result = false;
                if (!string.IsNullOrWhiteSpace(lowString))
                {
                    // Each bound text is wrapped in a Lua table constructor, so it can be any Lua
                    // expression. The result is read back from the global table low or up.
                    DataLua.DoString("low = { lowTag = " + lowString + ",}");
                    Dictionary<object, object> dic = DataLua.GetTableItemsByPath("low");
                    lowerLimit = double.Parse(dic["lowTag"].ToString());
                    result = true;
                }

                if (!string.IsNullOrWhiteSpace(upString))
                {
                    DataLua.DoString("up = { upTag = " + upString + ",}");
                    Dictionary<object, object> dic = DataLua.GetTableItemsByPath("up");
                    upperLimit = double.Parse(dic["upTag"].ToString());
                    result = true;
                }

                // Display limits are rebuilt only when at least one dynamic bound was evaluated.
                // With no dynamic bounds the method still returns true.
                if (result)
                {
                    SetDisplayLimit();
                }

                return true;
            }
            catch
            {
                message = string.Format("参数构建失败,{0}参数Check配置异常！", Path);
                return false;
            }
        }
        #endregion

        //例如：Path    =   "PhoenixPath_Raw.m_PhoenixEditable[0].Settings.Speed"
        //      ArrayIndex返回0

        /// <summary>
        /// 参数验证函数
        /// </summary>
        public object Check { get; set; }

        /// <summary>
        /// 参数条件是否不为空
        /// </summary>
        /// <returns></returns>
        private bool DoEditCondition(ref string errorMsg)
        {
            // With no global edit condition, the parameter is always editable through this path.
            if (editCondition == null)
            {
                return true;
            }
            // A ConditionTag of "none", in any letter case, opts this parameter out of the global
            // condition.
            if ((ConditionTag != null) && (ConditionTag.ToUpper().Equals("NONE")))
            {
                return true;
            }
            if (!EditCondition(Scripts.Lua, editCondition, ref errorMsg, ConditionTag))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 参数条件检查
        /// </summary>
        /// <returns></returns>
        public bool CheckCondition(ref string errorMsg)
        {
            try
            {
                // A per-parameter Condition replaces the global edit condition and is called
                // without a tag. Exceptions, such as a non-boolean result, become a refusal with a
                // message.
                if (Condition == null)
                {
                    return DoEditCondition(ref errorMsg);
                }
                return EditCondition(DataLua, Condition, ref errorMsg);
            }
            catch (System.Exception ex)
            {
                errorMsg = Localizer.LS("UI.Controls.ParameterConditionException", "参数验证出现异常！ ") + ex.Message;
                return false;
            }
        }

        private int ArrayIndex()
        {
            // Uses the last bracket, so "a[2].b[5].c" gives 5. No bracket gives -1, and
            // non-numeric text such as "[x]" gives 0 because int.TryParse sets its out value to 0
            // on failure.
            int i = Path.LastIndexOf('[');
            if (i == -1)
                return i;
            string afterBracket = Path.Substring(i + 1);
            string[] parts = afterBracket.Split(']');
            int index = -1;
            int.TryParse(parts[0], out index);
            return index;
        }

        /// <summary>
        /// 获取参数访问器
        /// </summary>
        public MemberAccessor DataAccessor { get; set; }

        /// <summary>
        /// Defaults to a single "All" entry until a Tag attribute replaces the whole list.
        /// </summary>
        private List<string> tags = new List<string> { "All" };
        public List<string> Tags
        {
            get { return tags; }
            set { tags = value; }
        }
        public string Number { get; set; }

        /// <summary>
        /// Stays 0 when no Multiple attribute exists; the value setters and getters treat 0 as 1.
        /// </summary>
        public double Multiple { get; set; }

        public string FormatString { get; internal set; }

        /// <summary>
        /// Null means no rounding. -1 truncates to int, -2 rounds to int for hex, and a positive
        /// value is a decimal count.
        /// </summary>
        public int? FormatValue { get; internal set; }

        private object Format(object value)
        {
            if (value == null)
                return null;

            object v = value;

            // Rounding applies only when the parameter's ValueType is double. For -1, 2.7 becomes
            // 2; for -2, 2.5 becomes 3, rounding away from zero.
            if (FormatValue != null && ValueType == typeof(double))
            {
                switch ((int)FormatValue)
                {
                    case -1://-1:int
                        v = (int)(double)v;
                        break;
                    case -2://-2:x/X
                        v = (int)System.Math.Round((double)v, 0, System.MidpointRounding.AwayFromZero);
                        break;
                    default:
                        {
                            // Negative codes other than -1 and -2 leave the value unrounded.
                            if (FormatValue < 0)
                                break;
                            v = System.Math.Round((double)v, (int)FormatValue, System.MidpointRounding.AwayFromZero);
                        }
                        break;
                }
            }

            // When a format string exists it wins and the result is a string; the boolean
            // localization below applies only without one.
            if (!string.IsNullOrEmpty(FormatString))
            {
                return string.Format(FormatString, v);
            }

            if (ValueType == typeof(bool))
            {
                if (v.ToString().ToUpper() == bool.TrueString.ToUpper())
                {
                    v = Localizer.LS("UI.Controls.Dialog_Yes", "是");
                }
                else if (v.ToString().ToUpper() == bool.FalseString.ToUpper())
                {
                    v = Localizer.LS("UI.Controls.Dialog_No", "否");
                }
            }


            return v;
        }

        public object Condition { get; set; }
        /// <summary>
        /// Passed as the argument to the global edit condition; "none" skips that condition.
        /// </summary>
        internal string ConditionTag { get; set; }
        /// <summary>
        /// 跟踪之前的值，防止多次修改
        /// </summary>
        private object previousValue = null;

        #region INotifyPropertyChanged Members
        bool canNotify = false;
        public bool CanNotify
        {
            get { return canNotify; }
            // Raises a notification on every assignment, even when the value is unchanged.
            set
            {
                canNotify = value;
                OnPropertyChanged("CanNotify");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
        bool isDisposed = false;
        /// <summary>
        /// There is no finalizer, so the static event subscription and the Lua references are
        /// released only when Dispose is called.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool isDisposing)
        {
            // isDisposed makes repeated calls no-ops.
            if (!isDisposed)
            {
                if (isDisposing)
                {
                    Phoenix.ValueChanged -= OnDataChanged;
                    // Only Lua objects are disposed; Check may hold the literal rule string, which
                    // the type test skips.
                    if (editCondition is NLua.LuaBase)
                    {
                        ((NLua.LuaBase)editCondition).Dispose();
                    }
                    if (Check is NLua.LuaBase)
                    {
                        ((NLua.LuaBase)Check).Dispose();
                    }
                    if (Condition is NLua.LuaBase)
                    {
                        ((NLua.LuaBase)Condition).Dispose();
                    }
                }
                isDisposed = true;
            }
        }
    }
}
