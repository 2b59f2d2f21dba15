/*
 * Binds one parameter, found by its path, to an editing UI. DoParse resolves the path to a
 * MemberAccessor and reads its attributes (tags, name, unit, format, scale, checks, conditions)
 * into this object. Edits go from the EditValue setter to SetValue, which runs CheckCondition and
 * then DoCheck. SetValue parses and scales the text and assigns Value, which writes through the
 * accessor, raises change notifications and marks the owner for saving. Instances share the Lua
 * state from Scripts.Lua and a static cache keyed by path. Outside changes arrive through
 * Phoenix.ValueChanged, and Dispose removes that subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Interactions;
using System.ComponentModel;
using NLua;
using System.Text.RegularExpressions;
using System.Data;


namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// Raises PropertyChanged so bound views can refresh. It is disposable because the constructor
    /// subscribes to the static Phoenix.ValueChanged event.
    /// </summary>
    public class ParameterContext : InputDataContext, INotifyPropertyChanged, IDisposable
    {
        
       
        /// <summary>
        /// Returns the cached context for this path when a non-null one exists. Otherwise it builds
        /// and parses a new one and caches it. A parse failure is logged and gives null.
        /// </summary>
        internal static ParameterContext Create(string luapath)
        {
            if (ParameterContextDics.ContainsKey(luapath) && ParameterContextDics[luapath] != null)
            {
                return ParameterContextDics[luapath];
            }
            try
            {
                ParameterContext paramContext = new ParameterContext();
                // Parsing runs before Add, so a path that fails to parse is never cached and a
                // later call tries to parse it again.
                paramContext.SetContext(luapath);
                ParameterContextDics.Add(luapath, paramContext);
                return paramContext;
            }
            catch (Exception ex)
            {
                Log.Warning(string.Format(Localizer.LS("UI.Controls.ParameterContext_PathError", "ParameterContext解析Path路径错误! 异常信息:{0}"), ex.Message));
                return null;
            }
        }

        /// <summary>
        /// A lookup that never builds anything: a key whose entry is null is reported as absent,
        /// just like a missing key.
        /// </summary>
        internal static bool TryGetParameterContext(string luapath, out ParameterContext context)
        {
            context = null;
            if (ParameterContextDics.ContainsKey(luapath) && ParameterContextDics[luapath] != null)
            {
                context = ParameterContextDics[luapath];
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shared by Create and TryGetParameterContext across all instances, keyed by the path
        /// string exactly as the caller passed it.
        /// </summary>
        internal static Dictionary<string, ParameterContext> ParameterContextDics = new Dictionary<string, ParameterContext>();

        
        /// <summary>
        /// These are the same localized yes/no strings that InputDisplayValue, EditValue and Format
        /// show for booleans; the EditValue setter maps them back to "True"/"False".
        /// </summary>
        public List<string> BoolList { get; } = new List<string> { Localizer.LS("UI.Controls.Dialog_Yes","是"), Localizer.LS("UI.Controls.Dialog_No", "否") };

        public List<int> ColorList { get; } = new List<int> {0x000000, 0x800000, 0x008000,0x808000, 0x000080,0x800080, 0x008080,0xc0c0c0,
            0xc0dcc0, 0xa6caf0, 0xfffbf0, 0xa0a0a4, 0x808080, 0xff0000, 0x00ff00, 0xffff00, 0x0000ff, 0xff00ff, 0x00ffff,0xffffff};

        /// <summary>
        /// Uses the shared Scripts.Lua state. It takes the global CheckParam as the default Check
        /// and the global Scripts.EditCondition as the fallback edit condition. A Check attribute
        /// parsed later replaces the default.
        /// </summary>
        public ParameterContext()
            : base()
        {
            DataLua = Scripts.Lua;
            Check = DataLua["CheckParam"];
            // A CheckParam global that is not a Lua function is dropped, so DoCheck then skips
            // validation unless a Check attribute is parsed.
            Check = LuaNet.NLua.IsLuaFunction(Check) ? Check : null;
            editCondition = Scripts.Lua.GetFunction(conditionName);
            Bravevia.Phoenix.Framework.Phoenix.ValueChanged += OnDataChanged;
        }

        /// <summary>
        /// The global Lua function DoEditCondition uses when this parameter has no Condition of its
        /// own.
        /// </summary>
        const string conditionName = "Scripts.EditCondition";
        object editCondition;
        /// <summary>
        /// Last value published by Update; lets Update skip notifications while the value is
        /// unchanged.
        /// </summary>
        object oldValue;

        /// <summary>
        /// Calls the Lua condition, passing the tag only when it is non-blank. The first return
        /// value must be a bool; any other type fails the cast, and CheckCondition turns that into
        /// an error message. A second return value becomes errorMsg even when editing is allowed.
        /// Example: a condition that returns false, "locked" makes this return false with errorMsg
        /// "locked".
        /// </summary>
        private bool EditCondition(LuaNet.NLua lua, object condition, ref string errorMsg, string conditionTag = null)
        {
            object[] editParam;
            if (string.IsNullOrWhiteSpace(conditionTag))
            {
                editParam = lua.CallFunction(condition);
            }
            else
            {
                editParam = lua.CallFunction(condition, conditionTag);
            }

            // A null result means the condition could not be run, so this reports a configuration
            // error rather than a plain refusal.
            if (editParam == null)
            {
                errorMsg = Localizer.LS("UI.Controls.ParameterConditionHaveError", "参数的条件配置有错误！");
                return false;
            }
            if (editParam.Length > 1)
            {
                errorMsg = editParam[1].ToString();
            }
            bool isEditable = (bool)editParam[0];
            return isEditable;
        }

        public LuaNet.NLua DataLua { get; protected set; }

        /// <summary>
        /// Numeric bounds for range checks, in the same units as the value passed to DoCheck
        /// (metric for doubles).
        /// </summary>
        double upperLimit;
        double lowerLimit;
        /// <summary>
        /// Bound expressions that contain Prefix_G; UpdateLimit evaluates them in Lua before each
        /// check instead of fixing them at parse time.
        /// </summary>
        string lowString;
        string upString;
        /// <summary>
        /// Set as soon as a Check attribute is seen, so DoCheck can tell "no check configured" from
        /// "check configured but failed to parse".
        /// </summary>
        bool hasCheck;

        /// <summary>
        /// Set to true by the Value setter after a successful write; it raises PropertyChanged only
        /// on an actual change.
        /// </summary>
        public bool IsModify
        {
            get { return isModify; }
            set
            {
                if (value == IsModify)
                    return;
                isModify = value;
                OnPropertyChanged("IsModify");
            }
        }
        public override string Path
        {
            get
            {
                return path;
            }
            set
            {
                // An empty path is ignored. A parse error is logged rather than thrown, so fields
                // set before the failure keep their new values. This setter does not touch the
                // static cache.
                try
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        return;
                    }
                    SetContext(value);
                }
                catch (Exception ex)
                {
                    Log.Error(string.Format("ParameterContext.Path.Set({0}) error:{1}.", value, ex.Message));
                }
            }
        }

        public string DisplayPath{get;set;}

        public void SetContext(string path)
        {
            DoParse(path);
        }

        protected virtual void DoParse(string path)
        {
            this.path = path;
            // The user-facing path is the path with every Prefix_G occurrence removed.
            DisplayPath = path.Replace(Bravevia.Phoenix.Framework.Phoenix.Prefix_G, "");
            // Path is assigned on the line above first, because the getter read here returns that
            // field.
            DataAccessor = Bravevia.Phoenix.Framework.Phoenix.GetAccessor(Path);
            if (DataAccessor == null)
            {
                // Create and the Path setter catch this exception; a missing accessor never
                // reaches the caller as an exception.
                throw new Exception("没有找到参数数据访问器： " + Path);
            }
            // Kept for OnDataChanged, which compares it against the RawPath of each change event.
            rawPath = DataAccessor.PhoenixPath_Raw;

            var attrs = AttrService.GetAttrs(DataAccessor);

            if (attrs.Any())
            {
                DoParseItems(attrs);
            }

            // Name and Desc fall back to the full path when no attribute supplied them.
            if (string.IsNullOrWhiteSpace(Name))
            {
                Name = path;
            }

            if (string.IsNullOrWhiteSpace(Desc))
            {
                Desc = path;
            }
        }

        /// <summary>
        /// Applies each attribute by key. Null or blank values and unknown keys are skipped. Format
        /// conversion and display limits are settled once, after every attribute has been applied,
        /// so they see the final Format and Check values.
        /// </summary>
        private void DoParseItems(Dictionary<string, object> attrs)
        {
            foreach (var item in attrs)
            {
                if (item.Value == null)
                    continue;
                string key = item.Key.ToString();
                string valueString = item.Value.ToString();
                if (string.IsNullOrWhiteSpace(valueString))
                    continue;
                switch (key)
                {
                    case "Tag":
                        {
                            // Example: "A, B" becomes ["A","B"], which replaces the default
                            // ["All"].
                            var tags = valueString.Split(',').ToList();
                            for (int index = 0; index < tags.Count; index++)
                            {
                                tags[index] = tags[index].Trim();
                            }
                            Tags = tags;
                        }
                        break;
                    case "Number":
                        Number = valueString;
                        break;
                    case "Desc":
                        Desc = valueString;
                        break;
                    case "Name":
                        Name = valueString;
                        break;
                    case "Unit":
                        Unit = valueString;
                        break;
                    case "Format":
                        DoParseFormat(valueString);
                        break;
                    case "Editor":
                        Editor = valueString;
                        break;
                    case "EffectTime":
                        EffectTime = valueString;
                        break;
                    case "Multiple":
                        {
                            // A non-numeric value throws FormatException out of DoParse to its
                            // caller. A value of 0 is stored as 1 so later divisions by Multiple
                            // are defined.
                            Multiple = double.Parse(valueString);
                            if (Multiple == 0)
                                Multiple = 1;
                        }
                        break;
                    case "Check":
                        // Overrides the CheckParam default. The value may be a brace literal for a
                        // range or enum check, or Lua function source.
                        Check = ParseLuaFunction(valueString, "Check");
                        break;
                    case "Condition":
                        Condition = ParseLuaFunction(valueString, "Condition");
                        break;     
                }
            }
            ConvertFormat();
            SetDisplayLimit();
        }

        /// <summary>
        /// Adds one decimal place for non-metric unit systems. Only positive digit counts are
        /// affected; the integer (-1), hex (-2) and zero codes stay as they are. Example: "%f2"
        /// gives FormatValue 2 and "{0:f2}", which become 3 and "{0:f3}". A bare "%f" has no
        /// FormatString, so only FormatValue moves from 3 to 4.
        /// </summary>
        internal void ConvertFormat()
        {
            if (UnitService.UnitSystem == EnumUnitSystem.Metric)
                return;

            if (FormatValue == null || FormatValue <= 0)
                return;

            FormatValue = FormatValue + 1;
            if (FormatString != null)
                FormatString = "{0:f" + FormatValue + "}";
        }

        /// <summary>
        /// Produces the limit text used in range error messages. When NeedConvert is set, the
        /// metric limits are converted for the current unit system and rounded by Format; otherwise
        /// they are shown as stored.
        /// </summary>
        internal void SetDisplayLimit()
        {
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
        /// <summary>
        /// hasCheck is set before parsing, so a Check that fails to parse leaves Check null with
        /// hasCheck true, and DoCheck then reports a configuration error. A brace literal is
        /// returned as the string itself, with checkType already set. Other text is run as
        /// "&lt;funcName&gt;=&lt;source&gt;" in DataLua and read back as a function. Example:
        /// "function(v) return v &gt; 0 end" runs "Check=function(v) return v &gt; 0 end".
        /// </summary>
        internal object ParseLuaFunction(string funcString, string funcName)
        {
            try
            {
                if (funcName == "Check")
                {
                    hasCheck = true;
                }

                if (ParseFuncString(funcString))
                {
                    return funcString;
                }

                DataLua.DoString(funcName + "=" + funcString);
                var func = DataLua.GetFunction(funcName);
                // A definition that runs but yields no function results in null.
                return LuaNet.NLua.IsLuaFunction(func) ? func : null;
            }
            catch
            {
                Log.Warning(string.Format("参数构建失败,{0}参数{1}配置异常！", Path, funcName));
                return null;
            }
        }

        /// <summary>
        /// Handles the literal forms that start with "{". It tries four L/LE lower-bound and G/GE
        /// upper-bound patterns in order. Each lower bound runs up to a comma and each upper bound
        /// up to "}". Example: "{L=0, G=100}" matches "0" and " 100", giving Check_L_G with bounds
        /// 0 and 100. Text that matches no pair falls through to the enum form.
        /// </summary>
        private bool ParseFuncString(string funcString)
        {
            if (!funcString.StartsWith("{"))
                return false;

            string regexL_G = @"(?<=L\s*=).*?(?=,)|(?<=G\s*=).*?(?=})";
            string regexLE_G = @"(?<=LE\s*=).*?(?=,)|(?<=G\s*=).*?(?=})";
            string regexL_GE = @"(?<=L\s*=).*?(?=,)|(?<=GE\s*=).*?(?=})";
            string regexLE_GE = @"(?<=LE\s*=).*?(?=,)|(?<=GE\s*=).*?(?=})";
            // If no pattern yields two matches, this holds the last (LE/GE) result, so the count
            // test below fails and parsing goes on to the enum form.
            MatchCollection matches = null;

            if ((matches = Regex.Matches(funcString, regexL_G)).Count >= 2)
            {
                checkType = CheckType.Check_L_G;
            }
            else if ((matches = Regex.Matches(funcString, regexLE_G)).Count >= 2)
            {
                checkType = CheckType.Check_LE_G;
            }
            else if ((matches = Regex.Matches(funcString, regexL_GE)).Count >= 2)
            {
                checkType = CheckType.Check_L_GE;
            }
            else if ((matches = Regex.Matches(funcString, regexLE_GE)).Count >= 2)
            {
                checkType = CheckType.Check_LE_GE;
            }

            DataTable dt = new DataTable();
            if (matches.Count >= 2)
            {
                string low = matches[0].Value.Trim();
                string up = matches[1].Value.Trim();

                // A bound that mentions Prefix_G is kept as text for UpdateLimit to evaluate in
                // Lua. Other bounds are evaluated now as arithmetic with DataTable.Compute; for
                // example "10*2" gives 20.
                if (low.Contains(Bravevia.Phoenix.Framework.Phoenix.Prefix_G))
                {
                    lowString = low;
                }
                else
                {
                    lowerLimit = double.Parse(dt.Compute(low.Trim(), null).ToString());
                }
                if (up.Contains(Bravevia.Phoenix.Framework.Phoenix.Prefix_G))
                {
                    upString = up.Trim();
                }
                else
                {
                    upperLimit = double.Parse(dt.Compute(up.Trim(), null).ToString());
                }
                return true;
            }

            // Enum form: "{1, 2, 3}" splits into three items. Each is evaluated (so "2*3" becomes
            // "6") and stored as an integer string. A non-integer result throws, and
            // ParseLuaFunction logs it and returns null.
            var strs = funcString.Split(new char[] { '{', '}', ',' }, StringSplitOptions.RemoveEmptyEntries);

            if (strs.Length > 0)
            {
                foreach (var t in strs)
                {
                    string s = dt.Compute(t.Trim(), null).ToString();
                    enumLimits.Add(int.Parse(s).ToString());
                }
                checkType = CheckType.Check_Enum;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Enum checks compare the text exactly with the stored integer strings, so "1.0" does not
        /// match "1". Range checks parse a double, refresh any Lua-evaluated bounds, then apply the
        /// bracket type. Example: with Check_L_GE and bounds 0 and 10, 0 fails and 10 passes.
        /// Messages show the display limits, not the metric ones compared here.
        /// </summary>
        private bool CheckInputValue(string s, CheckType r, out string errorMsg)
        {
            errorMsg = string.Empty;
            switch (r)
            {
                case CheckType.Check_Enum:
                    {
                        foreach (string t in enumLimits)
                        {
                            if (s == t)
                                return true;
                        }
                        errorMsg = Localizer.LS("UI.Controls.InvalidValue", "验证失败: 不是一个有效的值");
                        return false;
                    }
            }

            // Parsing happens before UpdateLimit, so a non-numeric value throws FormatException
            // out to DoCheck.
            double d = double.Parse(s);

            if (!UpdateLimit(ref errorMsg))
            {
                return false;
            }
            switch (r)
            {
                case CheckType.Check_L_G:
                    {
                        if (d > lowerLimit && d < upperLimit)
                            return true;
                        errorMsg = string.Format(Localizer.LS("UI.Controls.ParamInputValueRange_OMin_OMax", "验证失败: 输入值应在({0},{1}){2}之间"), displayLowerLimit, displayUpperLimit, Unit);
                        return false;
                    }
                case CheckType.Check_LE_GE:
                    {
                        if (d >= lowerLimit && d <= upperLimit)
                            return true;
                        errorMsg = string.Format(Localizer.LS("UI.Controls.InputRange", "验证失败: 输入值应在[{0},{1}]{2}之间"), displayLowerLimit, displayUpperLimit, Unit);
                        return false;
                    }
                case CheckType.Check_L_GE:
                    {
                        if (d > lowerLimit && d <= upperLimit)
                            return true;
                        errorMsg = string.Format(Localizer.LS("UI.Controls.ParamInputValueRange_OMin_IMax", "验证失败: 输入值应在({0},{1}]{2}之间"), displayLowerLimit, displayUpperLimit, Unit);
                        return false;
                    }
                case CheckType.Check_LE_G:
                    {
                        if (d >= lowerLimit && d < upperLimit)
                            return true;
                        errorMsg = string.Format(Localizer.LS("UI.Controls.ParamInputValueRange_IMin_OMax" ,"验证失败: 输入值应在[{0},{1}){2}之间"), displayLowerLimit, displayUpperLimit, Unit);
                        return false;
                    }
                // Check_Func and any other unlisted type are reported as a configuration error.
                default:
                    errorMsg = string.Format(Localizer.LS("UI.Controls.ParameterCheckIsError", "参数构建失败,{0}参数{1}配置异常！"), Path, "Check");
                    return false;
            }
        }
        public void DoParseFormat(string format)
        {
            //"%d/f/x/X/e/E"
            FormatValue = null;
            FormatString = null;

            if (string.IsNullOrEmpty(format))
                return;

            if (format.StartsWith("%d"))
            {
                FormatValue = -1;
                return;
            }

            if (format.StartsWith("%f"))
            {
                int length = format.Length;
                if (length == 2)
                {
                    FormatValue = 3;
                    return;
                }
                string decimalWord = format.Substring(2, length - 2);
                int result = -1;

                if (int.TryParse(decimalWord, out result))
                {
                    if (result == -1)
                        return;

                    FormatValue = result;
                    FormatString = "{0:" + "f" + result + "}";
                    return;
                }
            }
            else if (format.StartsWith("%x"))
            {
                FormatValue = -2;
                FormatString = "{0:x}";
                return;
            }
            else if (format.StartsWith("%X"))
            {
                FormatValue = -2;
                FormatString = "{0:X}";
                return;
            }
            else if (format.StartsWith("%e"))
            {
                FormatString = "{0:e}";
                return;
            }
            else if (format.StartsWith("%E"))
            {
                FormatString = "{0:E}";
                return;
            }
        }

        /// <summary>
        /// Marks the serializable object behind the accessor for saving; this method does no
        /// writing itself. It returns false only for a null accessor. An accessor with no
        /// serializable object still counts as success.
        /// </summary>
        private bool DoSave(MemberAccessor accessor)
        {
            if (accessor == null)
                return false;

            ISerializableObject serializableObject = SerializationService.GetSerializableObject(accessor);
            if (serializableObject != null)
            {
                serializableObject.Save = true;
            }
            return true;
        }

        #region MemberValue Save and Restore

        public override object Value
        {
            get
            {
                // The value is read live from the accessor each time. The read is stored in
                // previousValue so the setter can skip writing a value that equals the last one
                // read.
                if (DataAccessor == null)
                    return null;
                object memberValue;
                if (DataAccessor.GetMemberValue(out memberValue))
                {
                    previousValue = memberValue;
                    return memberValue;
                }
                return null;
            }
            set
            {
                // Equality is by object.Equals on boxed values, so a boxed int 5 and a boxed
                // double 5.0 differ and the write goes ahead.
                if (object.Equals(previousValue, value))
                    return;
                if (DataAccessor == null)
                    return;

                // A rejected write stops here silently: no notification, no modified flag and no
                // save mark.
                if (!DataAccessor.SetMemberValue(value))
                    return;
                // Update reads Value again, which also refreshes previousValue, before the
                // modified flag and save marks are set.
                Update();
                IsModify = true;
                if (!DoSave(DataAccessor))
                {
                    Log.Warning(string.Format("参数{0}无法保存！", path));
                    return;
                }
                // Referenced accessors are marked for saving too, so objects tied to this
                // parameter are persisted with it.
                if (DataAccessor.RefAccessorList != null)
                    foreach (var refer in DataAccessor.RefAccessorList)
                    {
                        DoSave(refer);
                    }
            }
        }

        #endregion

        #region Set param file's value
        /// <summary>
        /// 设置参数值
        /// </summary>
        /// <param name="inputValue">参数值</param>
        /// <param name="errorMsg">errorMsg</param>
        /// <returns></returns>
        public override bool SetValue(object inputValue, ref string errorMsg)
        {
            try
            {
                // Order of checks: editability first, then null, then parsing and validation by
                // ValueType. Every string input is evaluated with DataTable.Compute, so arithmetic
                // such as "1+2" is accepted for numeric types. Parse and expression errors are
                // mapped to localized messages by the catch blocks below.
                if (!CheckCondition(ref errorMsg))
                {
                    if (string.IsNullOrWhiteSpace(errorMsg))
                    {
                        errorMsg = Localizer.LS("UI.Controls.CurrentNotModifyParameter", "当前状态下参数不允许修改！");
                    }
                    return false;
                }

                if (inputValue == null)
                {
                    errorMsg = Localizer.LS("UI.Controls.NullIsError", "不可以为空值！");
                    return false;
                }

                // Color values are written as given, without parsing, checks or Multiple.
                if (Editor == "ColorEditor")
                {
                    Value = inputValue;
                    return true;
                }

                string valueString = inputValue.ToString();

                Type type = ValueType;
                if (type == typeof(bool))
                {
                    bool b;
                    if (bool.TryParse(valueString, out b))
                        Value = b;
                    else
                    {
                        errorMsg = Localizer.LS("UI.Controls.TypeError", "类型不匹配！");
                        return false;
                    }
                }
                else if (type == typeof(double) || type == typeof(float))
                {
                    DataTable dt = new DataTable();
                    // Evaluates the text and normalises it to ACCURACY decimals. It then compares
                    // that text with InputDisplayValue, which uses the same "F9" format, so
                    // re-entering the shown value returns success without writing.
                    valueString = dt.Compute(valueString, null).ToString();

                    valueString = double.Parse(valueString).ToString("F" + ACCURACY);
                    if (Equals(valueString, InputDisplayValue))
                    {
                        return true;
                    }

                    double d = 0;
                    d = double.Parse(valueString);
                    // Entered text is in the current unit system; it is converted back to metric
                    // before checking, to match the metric limits.
                    d = UnitService.MetricFromSLU(d, actualUnit);

                    string message = null;

                    if (DoCheck(d, ref message))
                    {
                        var multiple = Multiple;
                        if (multiple == 0)
                            multiple = 1;
                        // The check sees the scaled value, but the stored value is divided by
                        // Multiple. Example: Multiple 1000 and input 2.5 pass 2.5 to DoCheck and
                        // store 0.0025. InputDisplayValue then shows "2.500000000" again.
                        d = d / multiple;
                        Value = d;

                    }
                    else
                    {
                        errorMsg = UnitService.MetricToSLU_Msg(message);
                        return false;
                    }
                }
                else if (type == typeof(int))
                {
                    int i = 0;
                    DataTable dt = new DataTable();
                    valueString = dt.Compute(valueString, null).ToString();
                    // Integer input gets no unit conversion. An expression with a fractional
                    // result, such as "7/2" = 3.5, fails int.Parse and is reported as a type
                    // mismatch.
                    i = int.Parse(valueString);

                    string message = null;
                    if (DoCheck(i, ref message))
                    {
                        var multiple = Multiple;
                        if (multiple == 0)
                            multiple = 1;
                        // The cast truncates: Multiple 2 and input 7 store 3.
                        i = (int)(i / multiple);
                        Value = i;
                    }
                    else
                    {
                        errorMsg = UnitService.MetricToSLU_Msg(message);
                        return false;
                    }
                }
                else if (type == typeof(uint))
                {
                    uint i = 0;
                    DataTable dt = new DataTable();
                    valueString = dt.Compute(valueString, null).ToString();

                    // A negative result such as "-1" makes uint.Parse throw OverflowException,
                    // which is reported as out of the type's range.
                    i = uint.Parse(valueString);
                    string message = null;

                    if (DoCheck(i, ref message))
                    {
                        var multiple = Multiple;
                        if (multiple == 0)
                            multiple = 1;
                        i = (uint)(i / multiple);
                        Value = i;
                    }
                    else
                    {
                        errorMsg = UnitService.MetricToSLU_Msg(message);
                        return false;
                    }
                }
                else if (type.IsEnum)
                {
                    string enumString = valueString;
                    string message = null;

                    // The check sees the raw text. Enum.Parse accepts member names or numeric
                    // text; an unknown name throws, and the general catch reports it.
                    if (DoCheck(enumString, ref message))
                    {
                        Value = Enum.Parse(type, enumString);
                    }
                    else
                    {
                        errorMsg = UnitService.MetricToSLU_Msg(message);
                        return false;
                    }
                }
                else if (type == typeof(string))
                {
                    var br = valueString;
                    string message = null;

                    if (DoCheck(br, ref message))
                    {
                        Value = br;
                    }
                    else
                    {
                        errorMsg = UnitService.MetricToSLU_Msg(message);
                        return false;
                    }
                }
                else
                {
                    // Types not handled above are written as text, with no check.
                    Value = valueString;
                }
                return true;
            }
            catch (FormatException)
            {
                errorMsg = Localizer.LS("UI.Controls.TypeError", "类型不匹配！");
            }
            catch (OverflowException)
            {
                errorMsg = Localizer.LS("UI.Controls.OverMaxMinValue", "超出该类型最值！");
            }
            catch (InvalidExpressionException)
            {
                errorMsg = Localizer.LS("UI.Controls.TypeError", "类型不匹配！");
            }
            catch (Exception err)
            {
                errorMsg = UnitService.MetricToSLU_Msg(err.Message);
            }
            return false;
        }
        #endregion

        public override object InputDisplayValue
        {
            get
            {
                // Builds the text for an input box. Any Editor returns the raw value. Booleans
                // become the localized yes/no. Numbers are converted to the unit system when
                // NeedConvert is set. Doubles are then multiplied by Multiple and fixed to
                // ACCURACY decimals, which SetValue relies on for its no-change comparison.
                object shownValue = Value;
                if (!string.IsNullOrWhiteSpace(this.Editor))
                    return shownValue;
                if (ValueType == typeof(bool))
                {
                    if (shownValue.ToString().ToUpper() == "TRUE")
                        shownValue = Localizer.LS("UI.Controls.Dialog_Yes", "是");
                    else if (shownValue.ToString().ToUpper() == "FALSE")
                        shownValue = Localizer.LS("UI.Controls.Dialog_No", "否");
                    return shownValue;
                }

                double dValue;
                if (NeedConvert && double.TryParse(shownValue.ToString(), out dValue))
                {
                    shownValue = UnitService.MetricToSLU(dValue, actualUnit);
                }

                if (ValueType == typeof(double))
                {
                    // A Multiple of 0 is stored back as 1 here, so later reads skip this step.
                    if (Multiple == 0)
                        Multiple = 1;
                    shownValue = (double.Parse(shownValue.ToString()) * Multiple).ToString("F" + ACCURACY);
                }

                return shownValue;
            }
        }

        public object EditValue
        {
            get
            {
                // Like InputDisplayValue, but it multiplies before unit conversion and does not
                // format to ACCURACY. The result is cached in editValue for the setter's no-change
                // test.
                object shownValue = Value;
                if (!string.IsNullOrWhiteSpace(this.Editor))
                    return editValue = shownValue;

                if (ValueType == typeof(bool))
                {
                    if (shownValue.ToString().ToUpper() == "TRUE")
                        shownValue = Localizer.LS("UI.Controls.Dialog_Yes", "是");
                    else if (shownValue.ToString().ToUpper() == "FALSE")
                        shownValue = Localizer.LS("UI.Controls.Dialog_No", "否");
                    return editValue = shownValue;
                }

                if (ValueType == typeof(double))
                {
                    if (Multiple == 0)
                        Multiple = 1;
                    shownValue = double.Parse(shownValue.ToString()) * Multiple;
                }
                double dValue;
                if (NeedConvert && double.TryParse(shownValue.ToString(), out dValue))
                {
                    shownValue = UnitService.MetricToSLU(dValue, actualUnit);
                }

                return editValue = shownValue;
            }
            set
            {
                string message = string.Empty;
                // When editing is not allowed, the new value is logged and dropped rather than
                // thrown.
                if (!CheckCondition(ref message))
                {
                    Log.Warning(message);
                    return;
                }

                if (value == null || value.Equals(editValue))
                    return;

                // Localized yes/no text is turned back into "True"/"False" so the bool branch of
                // SetValue can parse it.
                if (value.ToString() == Localizer.LS("UI.Controls.Dialog_Yes", "是"))
                    value = "True";
                else if (value.ToString() == Localizer.LS("UI.Controls.Dialog_No", "否"))
                    value = "False";
                
                string errorMessage = null;
                if (!SetValue(value, ref errorMessage))
                {
                    // A rejected value is thrown as an exception carrying the validation message,
                    // so the caller sees why it failed.
                    throw new Exception(errorMessage);
                }

                editValue = value;
            }
        }

        public override object DisplayValue
        {
            get
            {
                // Read-only text. An Editor returns the raw value. Doubles are multiplied by
                // Multiple. Then any value that parses as a double goes through MetricToSLU
                // without checking NeedConvert, and Format applies rounding and the format string.
                // Booleans do not parse as doubles and reach Format unchanged, which shows them as
                // yes/no.
                object shownValue = Value;
                if (!string.IsNullOrWhiteSpace(this.Editor))
                    return shownValue;
                if (ValueType == typeof(double))
                {
                    if (Multiple == 0)
                        Multiple = 1;
                    shownValue = double.Parse(shownValue.ToString()) * Multiple;
                }
                double dValue;
                if (double.TryParse(shownValue.ToString(), out dValue))
                {
                    shownValue = UnitService.MetricToSLU(dValue, actualUnit);
                }
                return Format(shownValue);
            }
        }

        //NC参数值略有变化时会频繁更新，这里通做判断处理，仅当参数发生变化时才更新。
        internal void Update()
        {
            // Reads the value again from the accessor. It raises the three Value-derived property
            // names only when the value differs from the last one published.
            if (object.Equals(oldValue, Value))
                return;
            oldValue = Value;
            OnPropertyChanged("Value");
            OnPropertyChanged("DisplayValue");
            OnPropertyChanged("EditValue");
        }


        /// <summary>
        /// Any non-blank Editor makes the display properties return the raw value. "ColorEditor"
        /// also skips parsing and checking in SetValue.
        /// </summary>
        public string Editor { get; set; }

        public bool DoCheck(object v, ref string errorMsg)
        {
            try
            {
                // A Check attribute that was present but failed to parse fails validation instead
                // of silently allowing every value.
                if (hasCheck && Check == null)
                {
                    errorMsg = string.Format(Localizer.LS("UI.Controls.ParameterCheckIsError", "参数构建失败,{0}参数{1}配置异常！"), Path, "Check");
                    return false;
                }
                if (Check != null)
                {
                    // A brace literal stored in Check leaves checkType set to something other than
                    // Check_Func; such checks are handled in C# by CheckInputValue.
                    if (checkType != CheckType.Check_Func)
                    {
                        return CheckInputValue(v.ToString(), checkType, out errorMsg);
                    }

                    object preValue;
                    DataAccessor.PreAccessor.GetMemberValue(out preValue);
                    // The Lua check receives the new value, the value read from
                    // DataAccessor.PreAccessor and the array index from the path. Only a first
                    // result whose text is "True" passes. A second result is appended to the
                    // failure message; for example, false, "too big" gives the localized "验证失败:
                    // too big".
                    object[] close = DataLua.CallFunction(Check, v, preValue, this.ArrayIndex());
                    if (close != null)
                    {
                        if (close[0].ToString() == bool.TrueString.ToString())
                            return true;

                        if (close.Length == 2)
                        {
                            errorMsg = string.Format("{0}: {1}", Localizer.LS("UI.Controls.CheckFailed" ,"验证失败"), close[1].ToString());
                        }
                        else
                        {
                            errorMsg = string.Format("{0}", Localizer.LS("UI.Controls.CheckFailed", "验证失败"));
                        }
                        return false;
                    }
                    errorMsg = string.Format("{0}: {1}", Localizer.LS("UI.Controls.CheckFailed", "验证失败"),Localizer.LS("UI.Controls.CheckNotValueReturn", "验证函数没有返回值"));
                    return false;
                }
                // With no Check configured, every value passes.
                return true;
            }
            catch (Exception ex)
            {
                errorMsg = string.Format("{0}: {1}", Localizer.LS("UI.Controls.CheckExcepted" ,"验证出现异常"), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Evaluates the Prefix_G bound expressions in the shared Lua state on each check, so the
        /// limits follow the current values they refer to. Each expression is wrapped in a table
        /// assignment to a global (low or up) and read back. Display limits are rebuilt only when
        /// something was evaluated. Any failure gives a configuration message.
        /// </summary>
        private bool UpdateLimit(ref string message)
        {
            try
            {
                bool update = false;
                if (!string.IsNullOrWhiteSpace(lowString))
                {
                    this.DataLua.DoString("low = { lowTag = " + lowString + ",}");
                    var dic = this.DataLua.GetTableItemsByPath("low");
                    lowerLimit = double.Parse(dic["lowTag"].ToString());
                    update = true;
                }
                if (!string.IsNullOrWhiteSpace(upString))
                {
                    this.DataLua.DoString("up = { upTag = " + upString + ",}");
                    var dic = this.DataLua.GetTableItemsByPath("up");
                    upperLimit = double.Parse(dic["upTag"].ToString());
                    update = true;
                }
                if (update)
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

        /// <summary>
        /// Holds null, a Lua function, or the brace literal string kept by ParseFuncString;
        /// checkType tells DoCheck which of these it has.
        /// </summary>
        public object Check { get; set; }
       
        /// <summary>
        /// Falls back to the global Scripts.EditCondition function, passing ConditionTag. Editing
        /// is allowed when that function is missing or the tag is "NONE" in any letter case.
        /// </summary>
        private bool DoEditCondition(ref string errorMsg)
        {
            if (editCondition == null)
            {
                return true;
            }

            if (ConditionTag != null && ConditionTag.ToUpper().Equals("NONE"))
            {
                return true;
            }
            if (!EditCondition(Bravevia.Phoenix.UI.Interactions.Scripts.Lua, editCondition, ref errorMsg,ConditionTag))
            {
                return false;
            }
            return true;
        }
        public bool CheckCondition(ref string errorMsg)
        {
            try
            {
                // A parameter's own Condition takes precedence over the global one and is called
                // without a tag. Any exception, including a first result that is not a bool,
                // reports the parameter as not editable.
                if (Condition == null)
                {
                    return DoEditCondition(ref errorMsg);
                }

                return EditCondition(DataLua, Condition, ref errorMsg);
            }
            catch (Exception err)
            {
                errorMsg = Localizer.LS("UI.Controls.ParameterConditionException", "参数验证出现异常！ ") + err.Message;
                return false;
            }
        }

        /// <summary>
        /// Takes the number inside the last bracket pair of Path: "Axis[3].Pos" gives 3 and
        /// "A[2][5]" gives 5. A path with no "[" gives -1. A non-numeric index gives 0, because
        /// TryParse sets its output to 0 when it fails.
        /// </summary>
        private int ArrayIndex()
        {
            int temp = Path.LastIndexOf('[');
            if (temp == -1)
            {
                return temp;
            }
            else
            {
                var parts = Path.Substring(temp + 1).Split(']');
                int theValue = -1;
                int.TryParse(parts[0], out theValue);
                return theValue;
            }
        }

        public MemberAccessor DataAccessor { get; set; }

        private void OnDataChanged(object sender, EventArgs args)
        {
            // The static event fires for every parameter, so only events whose RawPath matches
            // this parameter's raw path lead to an Update, and that Update notifies only if the
            // value really changed.
            var valueChangedArg = args as Bravevia.Phoenix.Framework.Phoenix.ValueChangedEventArgs;
            if (valueChangedArg != null)
            {
                if (string.Equals(rawPath, valueChangedArg.RawPath))
                {
                    Update();
                }
            }
        }

        /// <summary>
        /// Empty until DoParse sets it, so change events cannot match before the context is parsed.
        /// </summary>
        private string rawPath = string.Empty;

        /// <summary>
        /// The default tag list used when no Tag attribute replaces it.
        /// </summary>
        private List<string> tags = new List<string> { "All" };

        public List<string> Tags { get { return tags; } set { tags = value; } }

        public string Number { get; set; }

        /// <summary>
        /// Display scale: the shown value is the stored value times Multiple, and entered values
        /// are divided by it. The default 0 is treated as 1 everywhere it is used.
        /// </summary>
        public double Multiple { get; set; }

        /// <summary>
        /// When set, Format uses it last and the yes/no mapping for booleans is skipped.
        /// </summary>
        public string FormatString { get; internal set; }



        /// <summary>
        /// null means no rounding; the meaning of each code is set by DoParseFormat.
        /// </summary>
        public int? FormatValue { get; internal set; }

        /// <summary>
        /// Rounds only when ValueType is double and FormatValue is set. -1 truncates toward zero
        /// (3.7 becomes 3). -2 rounds half away from zero to an integer (2.5 becomes 3), then
        /// "{0:x}" gives hex, as in 255.4 → 255 → "ff". n ≥ 0 rounds to n places (1.25 with 1 place
        /// becomes 1.3).
        /// </summary>
        private object Format(object value)
        {
            if (value == null)
                return null;
            object result = value;

            if (FormatValue != null && ValueType == typeof(double))
            {
                int digital = (int)FormatValue;

                if (digital == -1)
                {
                    result = (int)(double)result;
                }
                else if (digital == -2)
                {
                    result = (int)Math.Round((double)result, 0, MidpointRounding.AwayFromZero);
                }
                else if (digital >= 0)
                {
                    result = Math.Round((double)result, digital, MidpointRounding.AwayFromZero);
                }
            }

            if (!string.IsNullOrEmpty(FormatString))
            {
                return string.Format(FormatString, result);
            }

            if (ValueType == typeof(bool))
            {
                if (result.ToString().ToUpper() == "TRUE")
                    result = Localizer.LS("UI.Controls.Dialog_Yes", "是");
                else if (result.ToString().ToUpper() == "FALSE")
                    result = Localizer.LS("UI.Controls.Dialog_No", "否");
            }
            return result;
        }

        /// <summary>
        /// Limit text used in range error messages, rebuilt by SetDisplayLimit.
        /// </summary>
        string displayUpperLimit = string.Empty;
        string displayLowerLimit = string.Empty;

        /// <summary>
        /// Integer strings accepted by an enum-style check, compared as exact text.
        /// </summary>
        List<string> enumLimits = new List<string>();
        /// <summary>
        /// Check_Func means Check is a Lua function; ParseFuncString replaces it for brace
        /// literals.
        /// </summary>
        CheckType checkType = CheckType.Check_Func;

        /// <summary>
        /// Per-parameter Lua edit condition, set from the Condition attribute; when null, the
        /// global Scripts.EditCondition applies.
        /// </summary>
        public object Condition { get; set; }

        /// <summary>
        /// Passed to the global edit condition; the value "NONE" switches that condition off for
        /// this parameter.
        /// </summary>
        internal string ConditionTag { get; set; }
        private string path;
        private object editValue;

        private bool canNotify;
        public bool CanNotify
        {
            get { return canNotify; }
            set
            {
                // Raises the notification on every assignment, even when the value is unchanged.
                canNotify = value; OnPropertyChanged("CanNotify");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local before the null test, so an unsubscribe between the
            // test and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Last value read by the Value getter; the setter skips a write whose value equals it.
        /// </summary>
        private object previousValue;

        private bool isDisposed = false;
        public void Dispose()
        {
            // Removes the static event subscription, which would otherwise keep this instance
            // reachable, and releases any Lua objects it holds. A Check that holds a literal
            // string is not a LuaBase and is left alone.
            Dispose(true);
        }

        private void Dispose(bool isDisposing)
        {
            // The flag makes repeat Dispose calls do nothing.
            if (!isDisposed)
            {
                if (isDisposing)
                {
                    Bravevia.Phoenix.Framework.Phoenix.ValueChanged -= OnDataChanged;
                    (editCondition as NLua.LuaBase)?.Dispose();
                    (Check as NLua.LuaBase)?.Dispose();
                    (Condition as NLua.LuaBase)?.Dispose();
                }
                isDisposed = true;
            }
        }

        
        /// <summary>
        /// Decimal places for the "F" formatting in SetValue and InputDisplayValue; both must use
        /// the same value for the no-change comparison in SetValue to match.
        /// </summary>
        const int ACCURACY = 9;
        bool isModify = false;
    }
}
