/*
 * Exposes one parameter of the Phoenix data framework, addressed by a Lua path, as a bindable
 * object for a tuning UI. The static factories cache one instance per path or node name. DoParse
 * resolves the MemberAccessor and turns its attribute dictionary into display and validation
 * settings: tags, format, unit, multiple, check and edit condition. Reads go from Value to
 * DisplayValue or InputDisplayValue, applying Multiple, metric-to-SLU conversion and Format.
 * Writes come through the display setters: CheckCondition gates them, then Apply parses by
 * ValueType, converts back and assigns Value, which writes through the accessor and flags it for
 * saving. Framework ValueChanged events whose raw path matches call Update, which raises
 * PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Gui;
using LuaNet;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Interactions;
using static Bravevia.Phoenix.Framework.Phoenix;

namespace NcTune
{
    public class GroupParameterEntity : INotifyPropertyChanged
    {
        /// <summary>
        /// Name of the global Lua function looked up in the constructor. DoEditCondition uses it
        /// only when this parameter has no Condition attribute of its own.
        /// </summary>
        private const string conditionName = "Scripts.EditCondition";
        /// <summary>
        /// Process-wide cache shared by Create, CreateNode and TryGetParameterContext, keyed by Lua
        /// path or node name. Nothing here removes entries, so a path keeps returning the same
        /// instance. Its state (TempValue, IsModify, limits) is therefore shared by every view that
        /// asks for that path. Paths and node names share one key space.
        /// </summary>
        private static Dictionary<string, GroupParameterEntity> ParameterContextDics
            = new Dictionary<string, GroupParameterEntity>();
        private object editCondition;
        #region  条件滑动
        public string ConditionTag { get; set; }
        #endregion
        #region Constructor
        /// <summary>
        /// Ignores the instance it is called on and delegates to Create, so entity["path"] yields
        /// the cached entity for that path, or null when parsing fails.
        /// </summary>
        public GroupParameterEntity this[string path]
        {
            get { return Create(path); }
        }

        /// <summary>
        /// A blank path returns a new, uncached entity with no accessor. A known path returns the
        /// cached instance. Otherwise a new entity is parsed and is cached only after SetContext
        /// succeeds. A failed parse (no accessor, or a non-numeric Multiple attribute) therefore
        /// logs a warning, returns null and is retried on the next call. Callers must handle null.
        /// </summary>
        public static GroupParameterEntity Create(string luapath = null)
        {
            if (string.IsNullOrWhiteSpace(luapath))
                return new GroupParameterEntity();

            if (ParameterContextDics.ContainsKey(luapath)
                && ParameterContextDics[luapath] != null)
                return ParameterContextDics[luapath];

            try
            {
                GroupParameterEntity context = new GroupParameterEntity();
                context.SetContext(luapath);
                ParameterContextDics.Add(luapath, context);

                return context;
            }
            catch (Exception ex)
            {
                Bravevia.Phoenix.LogService.Log.Warning(
                    string.Format("ParameterContext解析Path路径错误! 异常信息:{0}", ex.Message));
                return null;
            }
        }

        /// <summary>
        /// Builds a grouping node with no accessor. IsNode makes DisplayValue and EffectTime return
        /// empty text. The two tags are appended to the default "All", so a node ends up with three
        /// tags. The node is cached under its name, so a second call returns the same node.
        /// </summary>
        public static GroupParameterEntity CreateNode(string nodeName)
        {
            if (ParameterContextDics.ContainsKey(nodeName)
                && ParameterContextDics[nodeName] != null)
                return ParameterContextDics[nodeName];

            GroupParameterEntity context = new GroupParameterEntity();
            context.NodeName = nodeName;
            context.IsNode = true;
            context.Tags.Add("Operator");
            context.Tags.Add("Manufacturer");
            ParameterContextDics.Add(nodeName, context);

            return context;
        }
        /// <summary>
        /// Lookup only: never creates or parses, and reports false with a null context for an
        /// unknown path.
        /// </summary>
        internal static bool TryGetParameterContext(string luapath, out GroupParameterEntity context)
        {
            context = null;
            if (ParameterContextDics.ContainsKey(luapath)
                                        && ParameterContextDics[luapath] != null)
            {
                context = ParameterContextDics[luapath];
                return true;
            }

            return false;
        }
        /// <summary>
        /// Last value seen by Update. It starts as a boxed int 0, and object.Equals compares types
        /// too, so the first Update is skipped only when Value is an int 0. A double 0.0 still
        /// notifies.
        /// </summary>
        Object oldValue = 0;
        /// <summary>
        /// Limit texts inserted into the range error messages of CheckInputValue; SetDisplayLimit
        /// fills them after parsing.
        /// </summary>
        string displayUpperLimit = string.Empty, displayLowerLimit = string.Empty;
        /// <summary>
        /// Allowed values as integer text, filled by ParseLuaTable when the Check table has neither
        /// an L nor an LE key. They are matched by exact string comparison.
        /// </summary>
        List<string> enumLimits = new List<string>();
        /// <summary>
        /// Range limits in stored (metric) units, taken from the Check table keys L or LE (lower)
        /// and G or GE (upper). They stay 0 when no table was parsed.
        /// </summary>
        double upperLimit, lowerLimit;
        /// <summary>
        /// Check_Func makes DoCheck call Check as a Lua function; ParseLuaTable switches this to
        /// one of the table-driven modes.
        /// </summary>
        CheckType checkType = CheckType.Check_Func;
        /// <summary>
        /// Set once a Check attribute is parsed. DoCheck then rejects every value if Check ended up
        /// null, because the attribute failed to parse.
        /// </summary>
        bool hasCheck;
        /// <summary>
        /// Set by the Unit setter when the SLU system is active and the unit needs conversion.
        /// InputDisplayValue and SetDisplayLimit convert only when it is set.
        /// </summary>
        bool needConvert;
        /// <summary>
        /// Last value read by the Value getter; the Value setter returns early when the new value
        /// equals it.
        /// </summary>
        object previousValue;
        const int CLR_TRANSPARENT = 0x4000000;
        /// <summary>
        /// Unit text exactly as given in the attributes, before any mapping to an SLU unit name.
        /// Every UnitService conversion receives this, not Unit.
        /// </summary>
        string actualUnit = string.Empty;
        /// <summary>
        /// Raw path of the accessor; OnDataChanged compares incoming events against it.
        /// </summary>
        string rawPath = string.Empty;
        object tempValue;
        /// <summary>
        /// Last texts produced by the InputDisplayValue and DisplayValue getters. The setters use
        /// them to detect unchanged input. The Value setter logs displayValue as the old text.
        /// </summary>
        object inputDisplayValue;
        object displayValue;
        #endregion

        #region 构造函数
        /// <summary>
        /// Private, so instances come only from the factories. Check defaults to the global
        /// CheckParam function, if it is a Lua function, and a Check attribute can later replace
        /// it. If anything in the block throws, the remaining steps are skipped and editCondition
        /// ends up null. In that case the lists stay empty and no events are subscribed.
        /// </summary>
        GroupParameterEntity()
        {
            try
            {
                DataLua = Scripts.Lua;
                Check = DataLua["CheckParam"];

                Check = NLua.IsLuaFunction(Check) ? Check : null;

                editCondition = Scripts.Lua.GetFunction(conditionName);

                boolComboxList = new List<string>
                {
                    ResourceService.GetString("NcTune.Base.Yes"),
                    ResourceService.GetString("NcTune.Base.No")
                };
                colorComboxList = new List<int>
                {
                    0,
                    8388608,
                    32768,
                    8421376,
                    128,
                    8388736,
                    32896,
                    12632256,
                    12639424,
                    10930928,
                    16776176,
                    10526884,
                    8421504,
                    16711680,
                    65280,
                    16776960,
                    255,
                    16711935,
                    65535,
                    16777215,
                    CLR_TRANSPARENT
                };

                // Removing before adding keeps exactly one subscription of this instance's handler
                // even if this code runs again.
                Bravevia.Phoenix.Framework.Phoenix.ValueChanged -= OnDataChanged;
                Bravevia.Phoenix.Framework.Phoenix.ValueChanged += OnDataChanged;

                ICSharpCode.SharpDevelop.SD.ResourceService.LanguageChanged -= LanguageChanged;
                ICSharpCode.SharpDevelop.SD.ResourceService.LanguageChanged += LanguageChanged;
            }
            catch
            {
                editCondition = null;
            }

        }

        /// <summary>
        /// Rebuilds the Yes/No labels in the new language. It then notifies, so bound combo boxes
        /// and the Yes/No text of bool values refresh.
        /// </summary>
        void LanguageChanged(object sender, EventArgs e)
        {
            BoolComboxList = new List<string>
                {
                    ResourceService.GetString("NcTune.Base.Yes"),
                    ResourceService.GetString("NcTune.Base.No")
                };

            OnPropertyChanged("BoolComboxList");
            OnPropertyChanged("DisplayValue");
        }

        /// <summary>
        /// Calls the condition function, with the tag only when one is given. The first return
        /// value is cast to bool, so a non-boolean or an empty result throws, and CheckCondition
        /// turns that into an error message. An optional second return value becomes the error
        /// message. A null result fails with a generic message.
        /// </summary>
        bool EditCondition(NLua lua, object condition, ref string errorMsg, string conditionTag = null)
        {
            object[] objs;
            if (string.IsNullOrWhiteSpace(conditionTag))
            {
                objs = lua.CallFunction(condition);
            }
            else
            {
                objs = lua.CallFunction(condition, conditionTag);
            }
            if(objs == null)
            {
                errorMsg = ResourceService.GetString("NcTune.Base.Parameter.ConditionError");
                return false;
            }
            if (objs.Length > 1) { errorMsg = objs[1].ToString(); }
            return (bool)objs[0];
        }

        #endregion
        #region Public
        /// <summary>
        /// DML脚本对象
        /// </summary>
        public NLua DataLua { get; protected set; }

        /// <summary>
        /// 参数路径
        /// </summary>
        private string path;

        /// <summary>
        /// Blank values are ignored and parse errors are logged, not rethrown. DoParse assigns path
        /// before looking up the accessor. After a failed lookup, Path reports the new value while
        /// DataAccessor is null. Setting Path does not add the entity to the cache.
        /// </summary>
        public string Path
        {
            get { return path; }
            set
            {
                try
                {
                    if (string.IsNullOrEmpty(value))
                        return;
                    SetContext(value);
                }
                catch (Exception ex)
                {
                    Bravevia.Phoenix.LogService.Log.Error(string.Format("ParameterContext.Path.Set({0}) error:{1}.", value, ex.Message));
                }
            }
        }
        /// <summary>
        /// 显示的路径 - 不含g_ 前缀
        /// </summary>
        public string DisplayPath { get; set; }
        #endregion

        #region Public Method
        /// <summary>
        /// Public entry point that delegates to the virtual DoParse, so derived types can change
        /// the parsing.
        /// </summary>
        public void SetContext(string path)
        {
            DoParse(path);
        }

        /// <summary>
        /// Order matters: path and accessor first, then rawPath for event matching, then the
        /// attributes. Name and Desc fall back last. A missing accessor throws, which Create and
        /// the Path setter catch.
        /// </summary>
        protected virtual void DoParse(string path)
        {
            this.path = path;
            // Replace removes every occurrence of the prefix, not only a leading one.
            this.DisplayPath = path.Replace(Bravevia.Phoenix.Framework.Phoenix.Prefix_G, "");

            DataAccessor = Bravevia.Phoenix.Framework.Phoenix.GetAccessor(Path);
            if (DataAccessor == null)
            {
                throw new Exception("没有找到参数数据访问器：" + Path);
            }
            this.rawPath = DataAccessor.PhoenixPath_Raw;

            System.Collections.Generic.Dictionary<string, object> attrs = Bravevia.Phoenix.Framework.AttrService.GetAttrs(DataAccessor);
            // With no attributes, ConvertFormat and SetDisplayLimit never run, so limits stay 0
            // and the format stays unset.
            if (attrs.Any())
                DoParseItems(attrs);

            // The fallbacks use the full path, prefix included, not DisplayPath.
            if (string.IsNullOrWhiteSpace(Name))
                Name = path;
            if (string.IsNullOrWhiteSpace(Desc))
                Desc = path;
        }
        /// <summary>
        /// Null or blank values and unknown keys are skipped. A Multiple that is not a number
        /// throws FormatException out of DoParse, so Create returns null. Format and limit
        /// post-processing run after the loop. By then Unit has set needConvert and the Check
        /// attribute has set the limits, whatever the attribute order.
        /// </summary>
        private void DoParseItems(System.Collections.Generic.Dictionary<string, object> attrs)
        {
            foreach (System.Collections.Generic.KeyValuePair<string, object> pair in attrs)
            {
                if (pair.Value == null)
                    continue;

                string item = pair.Key.ToString();
                string value = pair.Value.ToString();
                if (string.IsNullOrWhiteSpace(value))
                    continue;

                switch (item)
                {
                    case "Tag":
                        // "Operator, Manufacturer" becomes ["Operator", "Manufacturer"]; this list
                        // replaces the default ["All"] instead of extending it.
                        List<string> tags = value.Split(',').ToList();
                        for (int i = 0; i < tags.Count; i++)
                        {
                            tags[i] = tags[i].Trim();
                        }
                        Tags = tags;
                        break;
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
                    case "Editor":
                        Editor = value;
                        break;
                    case "EffectTime":
                        EffectTime = value;
                        break;
                    case "Multiple":
                        // An explicit 0 becomes 1, so Apply never divides by zero. Without the
                        // attribute Multiple stays 0, and each consumer treats 0 as 1 when used.
                        Multiple = double.Parse(value);
                        if (Multiple == 0)
                            Multiple = 1;
                        break;
                    case "Check":
                        Check = ParseLuaFunction(value, "Check");
                        break;
                    case "Condition":
                        Condition = ParseLuaFunction(value, "Condition");
                        break;
                    default:
                        break;
                }
            }

            ConvertFormat();
            SetDisplayLimit();
        }

        /// <summary>
        /// In any unit system other than SI, a positive decimal count grows by one. For example,
        /// "%f2" becomes FormatValue 3 and "{0:f3}". Integer (-1) and hex (-2) formats are
        /// untouched. A bare "%f" goes from 3 to 4 but keeps a null FormatString.
        /// </summary>
        private void ConvertFormat()
        {
            if ((MeasureSystemType)Bravevia.Phoenix.Framework.UnitService.UnitSystem == MeasureSystemType.SI)
                return;
            if (!FormatValue.HasValue || FormatValue <= 0)
                return;

            FormatValue += 1;
            if (FormatString != null)
            {
                FormatString = "{0:f" + FormatValue + "}";
            }
        }

        /// <summary>
        /// Converted limits pass through Format, so they follow the parameter's format. Unconverted
        /// limits use plain double text: limits 0 and 10 give "0" and "10".
        /// </summary>
        private void SetDisplayLimit()
        {
            if (needConvert)
            {
                displayUpperLimit = Format(Bravevia.Phoenix.Framework.UnitService.MetricToSLU(upperLimit, actualUnit)).ToString();
                displayLowerLimit = Format(Bravevia.Phoenix.Framework.UnitService.MetricToSLU(lowerLimit, actualUnit)).ToString();
            }
            else
            {
                displayUpperLimit = upperLimit.ToString();
                displayLowerLimit = lowerLimit.ToString();
            }
        }

        /// <summary>
        /// Runs "name=&lt;attribute text&gt;" in the shared Lua state. The text therefore becomes a
        /// global named Check or Condition, which the next parameter parsed overwrites. This entity
        /// keeps its own reference to the returned object. When hasCheck is set and the global is a
        /// table, the table is parsed as limits and the attribute text itself is returned. That
        /// non-null Check makes DoCheck use table mode. Otherwise the result is the Lua function or
        /// null.
        /// </summary>
        private object ParseLuaFunction(string funcString, string funcName)
        {
            try
            {
                if (funcName == "Check")
                {
                    hasCheck = true;
                }
                DataLua.DoString(funcName + "=" + funcString);
                if (hasCheck)
                {
                    Dictionary<object, object> tableDictionary = DataLua.GetTableItemsByPath(funcName);
                    if (tableDictionary != null)
                    {
                        ParseLuaTable(tableDictionary);
                        return funcString;
                    }
                }
                object luaFunction = DataLua.GetFunction(funcName);
                return NLua.IsLuaFunction(luaFunction) ? luaFunction : null;
            }
            catch
            {
                Bravevia.Phoenix.LogService.Log.Warning(
                    string.Format(ResourceService.GetString("NcTune.Base.Parameter.ParameterCheckIsError"), Path, funcName));
                return null;

            }
        }

        /// <summary>
        /// L gives an exclusive lower limit and LE an inclusive one; G gives an exclusive upper
        /// limit and GE an inclusive one. For example, {L=0, GE=100} selects Check_L_GE, which
        /// accepts 0 &lt; v &lt;= 100. A missing upper key throws, and ParseLuaFunction catches it
        /// and returns null. A table without L or LE is read as a list of allowed integers: {1,2,4}
        /// gives "1", "2" and "4".
        /// </summary>
        private void ParseLuaTable(Dictionary<object, object> tables)
        {
            if (tables.ContainsKey("L"))
            {
                lowerLimit = double.Parse(tables["L"].ToString());
                if (tables.ContainsKey("G"))
                {
                    upperLimit = double.Parse(tables["G"].ToString());
                    checkType = CheckType.Check_L_G;
                }
                else
                {
                    upperLimit = double.Parse(tables["GE"].ToString());
                    checkType = CheckType.Check_L_GE;
                }

                return;
            }
            if (tables.ContainsKey("LE"))
            {
                lowerLimit = double.Parse(tables["LE"].ToString());
                if (tables.ContainsKey("G"))
                {
                    upperLimit = double.Parse(tables["G"].ToString());
                    checkType = CheckType.Check_LE_G;
                }
                else
                {
                    upperLimit = double.Parse(tables["GE"].ToString());
                    checkType = CheckType.Check_LE_GE;
                }
                return;
            }

            foreach (KeyValuePair<object, object> pair in tables)
            {
                int enumNum = int.Parse(pair.Value.ToString());
                enumLimits.Add(enumNum.ToString());
            }
            checkType = CheckType.Check_Enum;
        }

        /// <summary>
        /// Reads printf-like specs. "%f2" gives decimals 2 and "{0:f2}". "%d" gives -1 (truncate to
        /// integer). "%x" and "%X" give -2 and a hex string. "%e" and "%E" give scientific notation
        /// with FormatValue null. A bare "%f" gives 3 with no FormatString. An unparseable suffix
        /// such as "%f.2", a suffix of -1, or any other spec leaves both values null.
        /// </summary>
        private void DoParseFormat(string format)
        {
            FormatValue = null;
            FormatString = null;
            if (string.IsNullOrEmpty(format))
            {
                return;
            }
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
                string decimalsText = format.Substring(2, length - 2);
                int decimals = -1;
                if (int.TryParse(decimalsText, out decimals))
                {
                    if (decimals != -1)
                    {
                        FormatValue = decimals;
                        FormatString = "{0:f" + decimals.ToString() + "}";
                        return;
                    }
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
        /// In enum mode the text must match exactly, so "2" passes when "2" is listed but "2.0"
        /// does not. In range modes double.Parse may throw, and DoCheck reports that as a check
        /// exception. For Check_L_GE with limits 0 and 100, the value 0 fails and 100 passes. Each
        /// failure message uses the display limits and the unit.
        /// </summary>
        bool CheckInputValue(string str, CheckType type, out string errorMsg)
        {
            errorMsg = string.Empty;
            if (type == CheckType.Check_Enum)
            {
                foreach (string limit in enumLimits)
                {
                    if (str == limit)
                        return true;
                }
                errorMsg = ResourceService.GetString("NcTune.Base.Parameter.InvalidValue");
                return false;
            }

            double value = double.Parse(str);

            switch (type)
            {
                case CheckType.Check_L_G:
                    if (value > lowerLimit && value < upperLimit)
                        return true;
                    else
                    {
                        errorMsg = string.Format(
                            ResourceService.GetString("NcTune.Base.Parameter.ParamInputValueRange_OMin_OMax"),
                            displayLowerLimit,
                            displayUpperLimit,
                            Unit);
                        return false;
                    }

                case CheckType.Check_LE_GE:
                    if (value >= lowerLimit && value <= upperLimit)
                        return true;
                    else
                    {
                        errorMsg = string.Format(
                            ResourceService.GetString("NcTune.Base.Parameter.InputRange"),
                            displayLowerLimit,
                            displayUpperLimit,
                            Unit);
                        return false;
                    }

                case CheckType.Check_L_GE:
                    if (value > lowerLimit && value <= upperLimit)
                        return true;
                    else
                    {
                        errorMsg = string.Format(
                            ResourceService.GetString("NcTune.Base.Parameter.ParamInputValueRange_OMin_IMax"),
                            displayLowerLimit,
                            displayUpperLimit,
                            Unit);
                        return false;
                    }

                case CheckType.Check_LE_G:
                    if (value >= lowerLimit && value < upperLimit)
                        return true;
                    else
                    {
                        errorMsg = string.Format(
                            ResourceService.GetString("NcTune.Base.Parameter.ParamInputValueRange_IMin_OMax"),
                            displayLowerLimit,
                            displayUpperLimit,
                            unit);
                        return false;
                    }
                default:
                    errorMsg = string.Format(
                        ResourceService.GetString("NcTune.Base.Parameter.ParameterCheckIsError"),
                        Path,
                        "Check");

                    return false;
            }
        }

        /// <summary>
        /// Only a null accessor fails. With no serializable object nothing is flagged, yet the
        /// method still returns true.
        /// </summary>
        private bool DoSave(MemberAccessor accessor)
        {
            if (accessor == null)
                return false;
            ISerializableObject serilizableObject = SerializationService.GetSerializableObject(accessor);
            if (serilizableObject != null)
            {
                serilizableObject.Save = true;
            }
            return true;
        }

        /// <summary>
        /// 实际值
        /// </summary>
        public virtual object Value
        {
            // Returns null when there is no accessor or the read fails. A successful read also
            // records previousValue for the setter's equality check.
            get
            {
                if (DataAccessor == null)
                    return null;
                if (DataAccessor.GetMemberValue(out object memberValue))
                {
                    previousValue = memberValue;
                    return memberValue;
                }
                return null;
            }
            set
            {
                // Captured before Update, because Update recomputes displayValue. The log line can
                // then show the old and the new text.
                var oldDisPlayValue = displayValue;
                // object.Equals compares types as well, so an int 5 and a double 5.0 count as
                // different and are written.
                if(object.Equals(previousValue,value))
                    return;
                if (DataAccessor == null)
                    return;
                if (!DataAccessor.SetMemberValue(value))
                    return;
                // Update reads Value back, which also refreshes previousValue, and then notifies
                // the bindings.
                Update();

                IsModify = true;
                // A blocking message box is shown on every successful change of a
                // restart-effective parameter.
                if (effecttime == EffectTimes.Restart)
                {
                    System.Windows.MessageBox.Show(ResourceService.GetString("NcTune.Parameter.Effect_Restart"), "MelroRix", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                }
                if (!DoSave(DataAccessor))
                {
                    Bravevia.Phoenix.LogService.Log.Warning(string.Format("参数{0}无法保存！", path));
                    return;
                }
                // Related accessors are flagged for saving too, but only after the main accessor
                // was flagged successfully.
                if (DataAccessor.RefAccessorList != null)
                {
                    foreach (var item in DataAccessor.RefAccessorList)
                    {
                        DoSave(item);
                    }
                }
                Bravevia.Phoenix.LogService.Log.Inner(
                    string.Format(ResourceService.GetString("NcTune.Parameter.ValueChangeMsg"), 
                    Name, 
                    oldDisPlayValue, 
                    displayValue)
                );
            }
        }
        #endregion Public
        public object TempValue
        {
            // Edit buffer for the view, seeded lazily from DisplayValue. Update and both display
            // setters overwrite it with fresh text.
            get
            {
                if (tempValue == null)
                    tempValue = DisplayValue;
                return tempValue;
            }

            set
            {
                tempValue = value;
                OnPropertyChanged("TempValue");
            }
        }

        public virtual object InputDisplayValue
        {
            // Text for an input editor. When Editor is set the raw value is returned, and bools
            // become the localized Yes/No. Numbers are converted to SLU only when needConvert is
            // set, then a double is multiplied and formatted. For example, 1.5 with Multiple 1000,
            // FormatValue 2 and no conversion gives "1500.00". The conversion comes before the
            // multiplication, while DisplayValue multiplies first.
            get
            {
                object shownValue = Value;
                if (!string.IsNullOrWhiteSpace(Editor))
                {
                    return inputDisplayValue = shownValue;
                }
                if (ValueType == typeof(bool))
                {
                    if (shownValue.ToString().ToUpper() == "TRUE")
                    {
                        shownValue = ResourceService.GetString("NcTune.Base.Yes");
                    }
                    else if (shownValue.ToString().ToUpper() == "FALSE")
                    {
                        shownValue = ResourceService.GetString("NcTune.Base.No");
                    }
                    return inputDisplayValue = shownValue;
                }

                if (needConvert && double.TryParse(shownValue.ToString(), out double result))
                {
                    shownValue = Bravevia.Phoenix.Framework.UnitService.MetricToSLU(result, actualUnit);
                }

                if (ValueType == typeof(double))
                {
                    if (Multiple == 0)
                    {
                        Multiple = 1;
                    }
                    if (FormatValue == null || FormatValue <= 0)
                    {
                        shownValue = (double.Parse(shownValue.ToString()) * Multiple).ToString();
                    }
                    else
                    {
                        shownValue = (double.Parse(shownValue.ToString()) * Multiple).ToString("F" + FormatValue.ToString());
                    }
                }
                return inputDisplayValue = shownValue;
            }
            // A failed edit condition only logs a warning and discards the input. Input equal to
            // the last shown text or to the raw value's text just resets TempValue. Localized
            // Yes/No is mapped back to "True"/"False" before Apply. An Apply failure reaches the
            // caller as an Exception carrying the message.
            set
            {
                string message = string.Empty;
                if (!CheckCondition(ref message))
                {
                    Bravevia.Phoenix.LogService.Log.Warning(message);
                    return;
                }

                if (value == null || Value == null) { return; }
                if (inputDisplayValue.ToString() == value.ToString()
                    || Value.ToString() == value.ToString())
                {
                    TempValue = inputDisplayValue;
                    return;
                }
                if (value.ToString() == ResourceService.GetString("NcTune.Base.Yes"))
                {
                    value = "True";
                }
                else if (value.ToString() == ResourceService.GetString("NcTune.Base.No"))
                {
                    value = "False";
                }

                string msg = null;
                if (!Apply(value, out msg))
                    throw new Exception(msg);

                inputDisplayValue = value;
                TempValue = InputDisplayValue;
            }
        }

        public virtual object DisplayValue
        {
            // Nodes and null values show empty text, and Editor parameters show the raw value.
            // Doubles are multiplied first. Then any value that parses as a number goes through
            // MetricToSLU, whatever needConvert says. For example, 2.5 with Multiple 2 and
            // FormatString "{0:f3}" without conversion gives "5.000".
            get
            {
                object shownValue = Value;
                if (IsNode)
                    return string.Empty;
                if (shownValue == null)
                    return displayValue = string.Empty;

                if (!string.IsNullOrWhiteSpace(Editor))
                {
                    return displayValue = shownValue;
                }

                if (ValueType == typeof(double))
                {
                    if (Multiple == 0)
                    {
                        Multiple = 1;
                    }
                    shownValue = double.Parse(shownValue.ToString()) * Multiple;
                }

                if (double.TryParse(shownValue.ToString(), out double result))
                {
                    shownValue = Bravevia.Phoenix.Framework.UnitService.MetricToSLU(result, actualUnit);
                }
                return displayValue = Format(shownValue);
            }
            // Same flow as the InputDisplayValue setter, but unchanged input is compared against
            // the last DisplayValue text.
            set
            {
                string message = string.Empty;
                if (!CheckCondition(ref message))
                {
                    Bravevia.Phoenix.LogService.Log.Warning(message);
                    return;
                }
                if (value == null || Value == null) { return; }
                if (displayValue.ToString() == value.ToString()
                    || Value.ToString() == value.ToString())
                {
                    TempValue = displayValue;
                    return;
                }
                if (value.ToString() == ResourceService.GetString("NcTune.Base.Yes"))
                {
                    value = "True";
                }
                else if (value.ToString() == ResourceService.GetString("NcTune.Base.No"))
                {
                    value = "False";
                }

                string msg = null;
                if (!Apply(value, out msg))
                    throw new Exception(msg);

                displayValue = value;
                TempValue = DisplayValue;
            }
        }

        /// <summary>
        /// Validates without writing. A null value, or a ValueType that cannot be determined,
        /// fails. Doubles with a FormatString and too many decimals are rounded first: "1.23456"
        /// with FormatValue 2 becomes "1.23". When FormatValue is null, the lifted comparison is
        /// false and no rounding happens. The value is then converted from SLU and checked in
        /// stored units, without dividing by Multiple. Types not listed pass unchecked.
        /// </summary>
        public bool ApplyCheck(object value, ref string msg)
        {
            if (value == null)
            {
                msg = ResourceService.GetString("NcTune.Base.Parameter.NullValue");
                return false;
            }
            try
            {
                Type vtype = ValueType;
                if (vtype == null)
                {
                    msg = ResourceService.GetString("NcTune.Base.Parameter.TypeError");
                    return false;
                }
                string valueText = value.ToString();
                if (vtype == typeof(bool))
                {
                    bool result = false;
                    if (!bool.TryParse(value.ToString(), out result))
                    {
                        msg = ResourceService.GetString("NcTune.Base.Parameter.TypeError");
                        return false;
                    }
                }
                else if (vtype == typeof(double) || vtype == typeof(float))
                {
                    if (!string.IsNullOrWhiteSpace(FormatString))
                    {
                        int index = valueText.IndexOf(".");
                        if (index != -1)
                        {
                            int length = valueText.Substring(index + 1).Length;
                            if (length > FormatValue)
                            {
                                valueText = double.Parse(valueText).ToString("F" + FormatValue.ToString());
                            }
                        }
                    }

                    double d;
                    if (double.TryParse(valueText, out d))
                    {
                        valueText = Bravevia.Phoenix.Framework.UnitService.MetricFromSLU(d, actualUnit).ToString();
                    }
                    double result = double.Parse(valueText);
                    if (!DoCheck(result, ref msg))
                    {
                        return false;
                    }
                }
                else if (vtype == typeof(int))
                {
                    int result = int.Parse(valueText);
                    if (!DoCheck(result, ref msg))
                    {
                        return false;
                    }
                }
                else if (vtype == typeof(uint))
                {
                    uint result = uint.Parse(valueText);
                    if (!DoCheck(result, ref msg))
                    {
                        return false;
                    }
                }
                else if (vtype.IsEnum)
                {
                    string result = valueText;
                    if (!DoCheck(result, ref msg))
                    {
                        return false;
                    }
                }
                else if (vtype == typeof(string))
                {
                    string result = valueText;
                    if (!DoCheck(result, ref msg))
                    {
                        return false;
                    }
                }
            }
            catch (FormatException)
            {
                msg = ResourceService.GetString("NcTune.Base.Parameter.TypeError");
                return false;
            }
            catch (OverflowException)
            {
                msg = ResourceService.GetString("NcTune.Base.Parameter.Overflow");
                return false;
            }
            return true;
        }

        private bool Apply(object value, out string msg)
        {
            msg = null;
            try
            {
                // Color values are written as given, without any parsing or conversion.
                if (Editor == "ColorEditor")
                {
                    Value = value;
                    return true;
                }

                string valueText = value.ToString();
                Type vtype = ValueType;
                if (vtype == typeof(bool))
                {
                    bool result = false;
                    if (bool.TryParse(valueText, out result))
                    {
                        Value = result;
                    }
                    else
                    {
                        msg = ResourceService.GetString("NcTune.Base.Parameter.TypeError");
                        return false;
                    }
                }
                else if (vtype == typeof(double) || vtype == typeof(float))
                {
                    // Normalizes the text to the format's decimals. If it then equals the current
                    // InputDisplayValue text, nothing is written and the call counts as success.
                    if (FormatValue == null || FormatValue <= 0)
                    {
                        valueText = double.Parse(valueText).ToString();
                    }
                    else
                    {
                        valueText = double.Parse(valueText).ToString("F" + FormatValue.ToString());
                    }

                    if (object.Equals(valueText, InputDisplayValue))
                        return true;
                    double result = 0;
                    result = double.Parse(valueText);
                    // The back conversion and the division by Multiple reverse the display path:
                    // "1500.00" with Multiple 1000 and no unit conversion stores 1.5.
                    result = Bravevia.Phoenix.Framework.UnitService.MetricFromSLU(result, actualUnit);

                    double m = Multiple;
                    if (m == 0) { m = 1.0; }
                    result = result / m;
                    Value = result;
                }
                else if (vtype == typeof(int))
                {
                    int result = 0;
                    result = int.Parse(valueText);
                    double m = Multiple;
                    if (m == 0) { m = 1.0; }
                    // The cast truncates: 7 with Multiple 2 gives 3.5 and stores 3.
                    result = (int)(result / m);
                    Value = result;
                }
                else if (vtype == typeof(uint))
                {
                    uint result = 0;
                    result = uint.Parse(valueText);
                    double m = Multiple;
                    if (m == 0) { m = 1.0; }
                    result = (uint)(result / m);
                    Value = result;
                }
                else if (vtype.IsEnum)
                {
                    string result = valueText;
                    // Enum.Parse accepts a member name or a numeric string. An unknown name throws
                    // ArgumentException, which the general catch below turns into the error
                    // message.
                    Value = Enum.Parse(vtype, result);
                }
                else if (vtype == typeof(string))
                {
                    string result = valueText;
                    Value = result;
                }
                else
                {
                    Value = valueText;
                }
            }
            catch (FormatException)
            {
                msg = ResourceService.GetString("NcTune.Base.Parameter.TypeError");
                return false;
            }
            catch (OverflowException)
            {
                msg = ResourceService.GetString("NcTune.Base.Parameter.Overflow");
                return false;
            }
            catch (Exception ex)
            {
                msg = Bravevia.Phoenix.Framework.UnitService.MetricToSLU_Msg(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs from the Value setter and from OnDataChanged, and notifies only when the value
        /// changed since the last call. Each call reads the accessor at least twice.
        /// </summary>
        public void Update()
        {
            if (object.Equals(oldValue, Value))
                return;
            oldValue = Value;
            OnPropertyChanged("Value");
            OnPropertyChanged("DisplayValue");
            TempValue = DisplayValue;
        }

        Type valueType;
        public Type ValueType
        {
            // Determined from the first non-null value and then cached. While Value is null it
            // stays null and is retried on the next read. Every type branch in Apply, ApplyCheck
            // and Format depends on it.
            get
            {
                if (valueType == null)
                {
                    valueType = Value == null ? null : Value.GetType();
                }
                return valueType;
            }
        }

        /// <summary>
        /// 显示的组件类型及名称（按钮、编辑框、小键盘等）
        /// </summary>
        public string Editor { get; set; }


        #region Check
        /// <summary>
        /// With no Check, every value passes. Because Check defaults to the global CheckParam, a
        /// parameter without a Check attribute still runs that function. Table modes compare the
        /// value's text in CheckInputValue. Function mode calls Check(value, previous value from
        /// PreAccessor, ArrayIndex()). It passes only when the first result's text equals "True";
        /// an optional second result becomes the message. Any exception, such as a missing
        /// PreAccessor, turns into a check exception message.
        /// </summary>
        public bool DoCheck(object v, ref string errorMsg)
        {
            try
            {
                if (hasCheck
                    && this.Check == null)
                {
                    errorMsg = string.Format(ResourceService.GetString("UI.Controls.ParameterCheckIsError"), Path, "Check");

                    return false;
                }
                if (Check != null)
                {
                    if (checkType != CheckType.Check_Func)
                    {
                        return CheckInputValue(v.ToString(), checkType, out errorMsg);
                    }
                    else
                    {
                        object objValue;
                        DataAccessor.PreAccessor.GetMemberValue(out objValue);

                        object[] res = DataLua.CallFunction(Check, v, objValue, ArrayIndex());

                        if (res != null)
                        {
                            if (res[0].ToString() == bool.TrueString)
                            {
                                return true;
                            }
                            if (res.Length == 2)
                            {
                                errorMsg = string.Format("{0}: {1}",
                                    ResourceService.GetString("NcTune.Base.Parameter.CheckFailed"),
                                    Bravevia.Phoenix.Framework.UnitService.MetricToSLU_Msg(res[1].ToString()));
                            }
                            else
                            {
                                errorMsg = string.Format(
                                    "{0}",
                                    ResourceService.GetString("NcTune.Base.Parameter.CheckFailed"));
                            }
                        }
                        else
                        {
                            errorMsg = string.Format(
                                "{0}: {1}",
                                ResourceService.GetString("NcTune.Base.Parameter.CheckFailed"),
                                ResourceService.GetString("NcTune.Base.Parameter.NonReturnValue"));
                        }
                        return false;
                    }

                }
                else
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                errorMsg = string.Format("{0}: {1}",
                    ResourceService.GetString("NcTune.Base.Parameter.CheckException"),
                    Bravevia.Phoenix.Framework.UnitService.MetricToSLU_Msg(e.Message));
                return false;
            }
        }
        /// <summary>
        /// 检查委托
        /// </summary>
        public object Check { get; set; }
        #endregion

        /// <summary>
        /// Global fallback condition. It allows editing when the function is missing or when
        /// ConditionTag is "NONE" in any letter case. Otherwise it calls the function on
        /// Scripts.Lua with the tag.
        /// </summary>
        private bool DoEditCondition(ref string errorMsg)
        {
            if(editCondition == null)
                return true;

            if (!string.IsNullOrWhiteSpace(ConditionTag) && ConditionTag.ToUpper().Equals("NONE"))
                return true;

            if (!EditCondition(Scripts.Lua, editCondition, ref errorMsg, ConditionTag))
            {
                return false;
            }
            return true;
        }
        #region Condition
        /// <summary>
        /// A Condition attribute takes precedence and is called on DataLua without a tag.
        /// Exceptions, such as a non-boolean first result, become the CheckConditionError message.
        /// </summary>
        public bool CheckCondition(ref string errorMsg)
        {
            try
            {
                if (Condition == null)
                {
                    return DoEditCondition(ref errorMsg);
                }
                
                return EditCondition(DataLua, Condition, ref errorMsg);
            }
            catch (Exception e)
            {

                errorMsg = ResourceService.GetString("NcTune.Base.Parameter.CheckConditionError") + e.Message;
                return false;
            }

        }

        /// <summary>
        /// Uses the last '[' in Path: "g_axis[3].speed" gives "3].speed", then "3", and returns 3.
        /// A path without '[' gives -1. A non-numeric index gives 0, because a failed int.TryParse
        /// sets result to 0.
        /// </summary>
        private int ArrayIndex()
        {
            int index = Path.LastIndexOf('[');
            if (index == -1)
                return index;

            string path = Path.Substring(index + 1);
            var strs = path.Split(']');
            int result = -1;

            int.TryParse(strs[0], out result);

            return result;
        }

        public MemberAccessor DataAccessor { get; set; }

        /// <summary>
        /// 编辑条件委托
        /// </summary>
        public object Condition { get; set; }
        #endregion

        /// <summary>
        /// Every cached entity receives every framework event; only one whose raw path matches
        /// reacts. Other event argument types are ignored.
        /// </summary>
        private void OnDataChanged(object sender, EventArgs args)
        {
            var e = args as Bravevia.Phoenix.Framework.Phoenix.ValueChangedEventArgs;
            if (e == null)
                return;
            if (string.Equals(rawPath, e.RawPath))
            {
                Update();
            }
        }

        #region 分组 滑动
        /// <summary>
        /// Defaults to ["All"]; a Tag attribute replaces the list, and CreateNode appends to it.
        /// </summary>
        List<string> tags = new List<string>() { "All" };
        public List<string> Tags { get { return tags; } set { tags = value; } }

        string ch = "0";
        public string Ch { get { return ch; } set { ch = value; } }
        #endregion

        #region Format
        public string Name { get; set; }
        public string Desc { get; set; }
        public string Number { get; set; }
        string unit = string.Empty;
        /// <summary>
        /// Blank values are ignored, keeping the previous unit. The given text becomes actualUnit.
        /// Unit itself shows the SLU unit name when the SLU system is active and UnitService says
        /// the unit needs converting. In that case needConvert is also set.
        /// </summary>
        public string Unit
        {
            get
            {
                return unit;
            }

            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    return;
                }

                actualUnit = value;
                if ((MeasureSystemType)Bravevia.Phoenix.Framework.UnitService.UnitSystem == MeasureSystemType.SLU
                    && Bravevia.Phoenix.Framework.UnitService.NeedToSLU(value))
                {
                    needConvert = true;
                    value = Bravevia.Phoenix.Framework.UnitService.MetricToSLU_Unit(value);
                }

                unit = value;
            }
        }
        /// <summary>
        /// Display factor: getters multiply by it and Apply divides by it. It is 0 when no
        /// attribute is given, and every consumer treats 0 as 1.
        /// </summary>
        public double Multiple { get; set; }
        public string FormatString { get; protected set; }
        /// <summary>
        /// null means no format. -1 means truncate to integer, -2 means round to integer for hex
        /// output, and 0 or more is the number of decimals.
        /// </summary>
        public int? FormatValue { get; protected set; }

        /// <summary>
        /// For doubles, FormatValue is applied first and FormatString second. With -1, 3.9 becomes
        /// 3. With -2, 3.5 rounds away from zero to 4 and "{0:x}" gives "4". With 2, 1.234 becomes
        /// 1.23 and "{0:f2}" gives "1.23". Without a FormatString, bools become localized Yes/No
        /// and other values are returned unchanged.
        /// </summary>
        private object Format(object value)
        {
            if (value == null) { return null; }

            object formatted = value;
            if (FormatValue != null && ValueType == typeof(double))
            {
                int i = (int)FormatValue;
                if (i == -1)
                {
                    formatted = (int)(double)formatted;
                }
                else if (i == -2)
                {
                    formatted = (int)Math.Round((double)formatted, 0, MidpointRounding.AwayFromZero);
                }
                else if (i >= 0)
                {
                    formatted = Math.Round((double)formatted, i, MidpointRounding.AwayFromZero);
                }
            }
            if (!string.IsNullOrEmpty(FormatString))
            {
                return string.Format(FormatString, formatted);
            }
            if (ValueType == typeof(bool))
            {
                if (formatted.ToString().ToUpper() == "TRUE")
                {
                    formatted = ResourceService.GetString("NcTune.Base.Yes");
                }
                else if (formatted.ToString().ToUpper() == "FALSE")
                {
                    formatted = ResourceService.GetString("NcTune.Base.No");
                }
            }
            return formatted;
        }
        #endregion

        #region 属性面板对象


        public string EffectTime
        {
            // Returns a localized label. Nodes get empty text, and any unlisted value falls back
            // to the Now label. Reading the Restart case also sets CanNotify as a side effect.
            get
            {
                if (IsNode)
                    return string.Empty;
                if (effecttime == EffectTimes.Now)
                {
                    return ResourceService.GetString("NcTune.Base.Parameter.Now");
                }
                else if (effecttime == EffectTimes.Reloaded)
                {
                    return ResourceService.GetString("NcTune.Base.Parameter.Reloaded");
                }
                else if (effecttime == EffectTimes.Restart)
                {
                    CanNotify = true;
                    return ResourceService.GetString("NcTune.Base.Parameter.Restart");
                }
                else if (effecttime == EffectTimes.RestartPower)
                {
                    return ResourceService.GetString("NcTune.Base.Parameter.RestartPower");
                }
                else
                {
                    return ResourceService.GetString("NcTune.Base.Parameter.Now");
                }
            }
            // Enum.TryParse accepts a member name or a number and is case-sensitive. Invalid text
            // keeps the previous value, which starts as the enum's zero value.
            set
            {
                EffectTimes parsed;
                if (Enum.TryParse(value, out parsed))
                {
                    effecttime = parsed;
                }
            }
        }
        /// <summary>
        /// The Value setter checks this for the restart notice, independently of the localized
        /// EffectTime text.
        /// </summary>
        internal EffectTimes effecttime;

        /// <summary>
        /// Becomes true only when EffectTime is read for a restart-effective parameter.
        /// </summary>
        public bool CanNotify { get; private set; }

        bool isModify = false;
        /// <summary>
        /// The Value setter sets this after a successful write. Nothing here clears it, and each
        /// assignment raises a change notification.
        /// </summary>
        public bool IsModify
        {
            get
            {
                return isModify;
            }

            set
            {
                isModify = value;
                OnPropertyChanged("IsModify");
            }
        }

        public string GroupName { get; set; }
        public bool IsNode { get; set; }
        public string NodeName { get; set; }

        #endregion

        #region 代码编辑器属性面板
        List<string> boolComboxList = new List<string>();
        /// <summary>
        /// Localized Yes/No pair, rebuilt on language change. The display setters map these same
        /// strings back to "True"/"False".
        /// </summary>
        public System.Collections.Generic.List<string> BoolComboxList
        {
            get { return boolComboxList; }
            set { boolComboxList = value; }
        }

        List<int> colorComboxList = new List<int>();
        /// <summary>
        /// Fixed option list filled once in the constructor and exposed without a setter; it stays
        /// empty if the constructor's block threw.
        /// </summary>
        public System.Collections.Generic.List<int> ColorComboxList { get { return colorComboxList; } }
        #endregion

        #region Implemnet INotifyPropertyChanged member
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Public, so outside code can also raise notifications, such as after changing Tags. With
        /// no listeners the call does nothing.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
