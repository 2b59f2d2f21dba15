/*
 * Wraps a MemberAccessor as one configurable parameter. It reads and writes the value, formats it
 * for display, carries name, description, unit and tags, and validates input. The internal setup
 * methods ParseCheckString, DoParseParameter and DoParseFormat fill in the check type, limits and
 * format, and they call the static DataLua interpreter, which must be assigned first. CheckInput
 * dispatches on CheckType and reads range limits through the lazily evaluated L and G properties.
 * The static AttrsToMetaData is a separate path that turns an attribute dictionary into
 * IPhoenixMetaData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using LuaNet;
using System.Globalization;
using Microsoft.CSharp.RuntimeBinder;
using Bravevia.Phoenix.Extensions;
using Bravevia.Phoenix.Extensions.PhoenixItem;


namespace Bravevia.Phoenix.Framework
{
    public class ParameterInfo
    {
        /// <summary>
        /// All value access, saving and Lua function calls for this parameter go through this
        /// accessor.
        /// </summary>
        private MemberAccessor accessor;

        private string name;
        private string desc;
        private string unit;
        private readonly List<string> tags = new List<string>();
        /// <summary>
        /// Custom .NET format string. Null means no format; an empty string, which DoParseFormat
        /// sets for several format types, gives the default ToString form.
        /// </summary>
        internal string FormatString;
        /// <summary>
        /// When set, this takes precedence over FormatString in Format and is turned into a format
        /// string by GetIngoreInvalidZeroFormatString.
        /// </summary>
        internal int? FormatValue;
        internal double Multiple = 1.0;
        /// <summary>
        /// Its contents depend on CheckType: a Lua table of lower and upper limit text for ranges,
        /// the phoenix.getFirstChecker result for enums, and the checker name string for
        /// Check_Func.
        /// </summary>
        internal Object Check;
        private string condition;
        private CType checkType = CType.Check_None;
        /// <summary>
        /// Raw limit text as written in the check string, kept so the L, G, LE and GE getters can
        /// evaluate it.
        /// </summary>
        string l_show = String.Empty, g_show = String.Empty, le_show = String.Empty, ge_show = String.Empty;
        /// <summary>
        /// ParseCheckString sets a flag when it stores new raw text; each getter recomputes its
        /// cached value only while its flag is set.
        /// </summary>
        bool l_dirty = false, g_dirty = false, le_dirty = false, ge_dirty = false;
        string l =null, g=null, le = null, ge = null;
        /// <summary>
        /// A single interpreter shared by every instance. ParseCheckString, CheckInput,
        /// DoParseFormat and CalculateLimitString all call into it, so it must be assigned before
        /// any of them run.
        /// </summary>
        static NLua dataLua;

        int precision;
        /// <summary>
        /// User levels in ascending order. DoParseFormat tries format entries starting at the
        /// current user's level and moving toward the end of this list.
        /// </summary>
        static String[] users = new[] {"OPERATOR", "DEVELOPER", "MANUFACTURER"};

        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParameterInfo(MemberAccessor acc)
        {
            accessor = acc;
        }

        /// <summary>
        /// The getter passes through Format, so once a format is configured it returns a string
        /// rather than the raw value; the setter writes the value as given.
        /// </summary>
        public Object Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Format(accessor.Value); }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { accessor.Value = value; }
        }
        
        /// <summary>
        /// When a format is configured, Format already returns a string. Otherwise the raw value
        /// must implement IFormattable and is formatted with FormatString, which may be null for
        /// the default form.
        /// </summary>
        public string DisplayValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object value = Format(accessor.Value);
                if (value is String) return (String) value;
                else return ((IFormattable) value).ToString(FormatString, CultureInfo.CurrentCulture);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save()
        {
            accessor.Save();
        }

        ///<summary>
        /// 参数名称
        ///</summary>
        public string Name { [MethodImpl(MethodImplOptions.NoInlining)] get { return name; } [MethodImpl(MethodImplOptions.NoInlining)] internal set { name = value; } }

        ///<summary>
        /// 参数描述
        ///</summary>
        public string Desc { [MethodImpl(MethodImplOptions.NoInlining)] get { return desc; } [MethodImpl(MethodImplOptions.NoInlining)] internal set { desc = value; } }

        ///<summary>
        /// 参数单位
        ///</summary>
        public string Unit { [MethodImpl(MethodImplOptions.NoInlining)] get { return unit; } [MethodImpl(MethodImplOptions.NoInlining)] internal set { unit = value; } }

        /// <summary>
        /// 参数标签，用于支持参数分类，过滤和分组
        /// </summary>
        public IEnumerable<string> Tags
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return tags; }
        }

        /// <summary>
        /// 参数可见性
        /// </summary>
         [Obsolete("Not support in toc 2.0")]
        public string Condition { [MethodImpl(MethodImplOptions.NoInlining)] get { return condition; } [MethodImpl(MethodImplOptions.NoInlining)] internal set { condition = value; } }

        public CType CheckType { [MethodImpl(MethodImplOptions.NoInlining)] get { return checkType; } [MethodImpl(MethodImplOptions.NoInlining)] private set { checkType = value; } }
        /// <summary>
        /// Lower limit, computed on the first read after ParseCheckString. The raw text goes
        /// through TextPredictor, the result is passed to the accessor's "lseek" function, and the
        /// first return value is cached until new text is parsed. G, LE and GE work the same way
        /// with their own functions.
        /// </summary>
        public string L
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (l_dirty == true)
                {
                    l = (String)accessor.ExecuteFunction("lseek", TextPredictor.Instance.Predict(l_show))[0];
                    l_dirty = false;
                }
                return l;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { l = value; }
        }
        
        public string G
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (g_dirty == true)
                {
                    g = (String)accessor.ExecuteFunction("gseek", TextPredictor.Instance.Predict(g_show))[0];
                    g_dirty = false;
                }
                return g;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { g = value; }
        }
        public string LE
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (le_dirty == true)
                {
                    le = (String)accessor.ExecuteFunction("leseek", TextPredictor.Instance.Predict(le_show))[0];
                    le_dirty = false;
                }
                return le;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { le = value; }
        }
        public string GE
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (ge_dirty == true)
                {
                    ge = (String)accessor.ExecuteFunction("geseek", TextPredictor.Instance.Predict(ge_show))[0];
                    ge_dirty = false;
                }
                return ge;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { ge = value; }
        }
        public static NLua DataLua
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return dataLua; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { dataLua = value; }
        }
        /// <summary>
        /// String values of an enum check, filled in by ParseCheckString and compared against the
        /// formatted input in CheckInput.
        /// </summary>
        List<String> enumLimits;

        /// <summary>
        /// 检查一个实际输入值是否合法
        /// </summary>
        /// <param name="value">待检查的值</param>
        /// <param name="msg">如果验证失败，返回的上下限描述</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CheckInput(Object value, out string msg)
        {
            // msg keeps whatever limit text was set before a failing comparison or an exception,
            // so callers can show it alongside a false result.
            msg = string.Empty;
            try
            {
                switch (checkType)
                {
                    case CType.Check_None:
                        return true;
                    case CType.Check_Range:
                        // Entries 1 and 2 of the Lua table hold the lower and upper limit text,
                        // and a nil entry skips that side. The message is built from the entry,
                        // but the comparison uses the evaluated L and G properties.
                        LuaTable range = (LuaTable)Check;
                        if (range[1] != null)
                        {
                            msg = CalculateLimitString((String)range[1]);
                            // Example: with L "0" and G "100", input 50 passes both tests and
                            // returns true, with msg holding the upper limit text; input -1
                            // returns false with the lower limit text.
                            if (Convert.ToDouble(value) < Convert.ToDouble(L))
                            {
                                return false;
                            }
                        }
                        if (range[2] != null)
                        {
                            msg = CalculateLimitString((String)range[2]);
                            if (Convert.ToDouble(value) > Convert.ToDouble(G))
                            {
                                return false;
                            }
                        }
                        return true;
                    case CType.Check_Enum:
                        msg = string.Join(";", enumLimits);
                        // The input is run through Format first, so it must match one of the enum
                        // strings in the same formatted form.
                        return enumLimits.Contains(Format(value).ToString());
                    case CType.Check_Func:
                        // The checker is looked up by name through phoenix.getChecker and called
                        // with no arguments on every check, so its limits can change between
                        // calls.
                        LuaFunction func = (LuaFunction)(dataLua.ExecuteFunction("phoenix.getChecker", Check)[0]);
                        var result = func.Call()[0];
                        // A table result means numeric bounds: a nil side is left open and shows
                        // as "-" or "+" in msg. Any other result is treated as a dictionary whose
                        // keys are the allowed values.
                        if (result is LuaTable)
                        {
                            var range1 = (LuaTable)(result);
                            msg = string.Join(";", (range1[1] == null) ? "-" : range1[1].ToString(), (range1[2] == null) ? "+" : range1[2].ToString());
                            if ((range1[1] != null) && (Convert.ToDouble(value) < Convert.ToDouble(range1[1])))
                            {
                                return false;
                            }
                            if ((range1[2] != null) && (Convert.ToDouble(value) > Convert.ToDouble(range1[2])))
                            {
                                return false;
                            }
                            return true;
                        }
                        else
                        {
                            var range1 = (IDictionary)(result);
                            msg = string.Join(";", range1.Keys.OfType<object>().Select(o=>o.ToString())); ;
                            return range1.Contains(Format(value));
                        }
                    default:
                        // This exception is caught below like any other, so an unknown check type
                        // yields false instead of propagating.
                        throw new InvalidOperationException("CheckType Error");
                }
            }
            catch (Exception ex)
            {
                
                // Conversion, cast and Lua failures all end here and count as invalid input.
                Trace.WriteLine(ex);
                return false;
            }
        }

        public int Precision
        { [MethodImpl(MethodImplOptions.NoInlining)]
          get { return precision; }
          [MethodImpl(MethodImplOptions.NoInlining)]
          internal set { precision = value; }
        }

        /// <summary>
        /// Accepts a check string in one of three forms: "{L=..., G=...}" for literal limits,
        /// "[NAME]" for a named range or enum defined on the Lua side, or any other text as a
        /// checker name. A null or blank string leaves Check_None, and every path that does not
        /// throw returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool ParseCheckString(String funcString)
        {
            // For array members that are not properties, IndexingWithOutForamt runs first, even
            // when the check string is blank.
            if (accessor.AccessorInfo.IsArray == true && accessor.AccessorInfo.MemberType != AccessorMemberTypes.Property)
            {
                accessor.IndexingWithOutForamt();
            }
            if (funcString == null || funcString.Trim() == "")
            {
                return true;
            }
            funcString = funcString.Trim();
            if (funcString[0] == '{')
            {
                funcString = funcString.Trim('{', '}');
                var parts = funcString.Split(new[] {','}).Select(limit => limit.Trim()).ToList();
                // At least two comma-separated entries are required, and their positions are
                // fixed. Entry 0 counts only if it starts with "L=", entry 1 only with "G=", entry
                // 2 with "LE=", and entry 3 with "GE=" only when there are exactly four entries.
                if (parts.Count == 1)
                {
                    throw new FormatException("Toc2 范围检查参数未提供必须X.L, X.G中的至少一个数据");
                }
                if (parts[0].StartsWith("L="))
                {
                    l_show = parts[0].Substring(2).Trim('\'','"');
                    l_dirty = true;

                    CheckType |= CType.Check_Range;
                }
                if (parts[1].StartsWith("G="))
                {
                    g_show = parts[1].Substring(2).Trim('\'', '"');
                    g_dirty = true;
                }
                if (parts.Count >= 3 && parts[2].StartsWith("LE="))
                {
                    le_show = parts[2].Substring(3).Trim('\'', '"');
                    le_dirty = true;

                }
                if (parts.Count == 4 && parts[3].StartsWith("GE="))
                {
                    ge_show = parts[3].Substring(3).Trim('\'', '"');
                    ge_dirty = true;
                }
                CheckType = CType.Check_Range;
                // The braces stripped above are restored here so Lua builds the table, and Check
                // stores the L and G values as text. Example: "{L=0, G=100}" sets l_show to "0",
                // g_show to "100", and Check to a table of "0" and "100".
                Check = dataLua.DoString("local t = {" + funcString + "} return {t.L and tostring(t.L), t.G and tostring(t.G)}")[0];
                return true;
            }
            if (funcString[0] == '[')
            {
                // "[INT]" is looked up with phoenix.getRange and every other name with
                // phoenix.getChecker; the brackets are removed before the call.
                var limit = dataLua.ExecuteFunction((funcString=="[INT]")?"phoenix.getRange":"phoenix.getChecker", funcString.Trim('[', ']'))[0];
                // A Lua table result makes a range check; anything else must be a dictionary whose
                // string values become enumLimits.
                if (limit is LuaTable) // 上下限
                {
                    CheckType = CType.Check_Range;
                    Check = dataLua.ExecuteFunction("phoenix.getChecker", funcString.Trim('[', ']'))[0];

                }
                else // 枚举
                {
                    CheckType = CType.Check_Enum;
                    enumLimits = ((IDictionary)limit).Values.OfType<String>().ToList();
                    Check = dataLua.ExecuteFunction("phoenix.getFirstChecker", funcString.Trim('[', ']'))[0];
                }
                return true;
            }
            // Any other text becomes the checker name used by the Check_Func branch of CheckInput.
            CheckType = CType.Check_Func;
            Check = funcString.Trim();
            return true;
        }


        /// <summary>
        /// Expands placeholders in limit text for CheckInput's message. In the first pass, each
        /// "$(" run up to a whitespace character is replaced: for static members its text is
        /// evaluated in Lua, otherwise a static method of that name on the StaticHost type is
        /// invoked, matched case-insensitively. In the second pass, each "$NAME(args)" call is
        /// passed without its '$' to the accessor's ExecuteFunction, and the first result is
        /// spliced in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private String CalculateLimitString(string limit)
        {
            var local = limit;
            var match = System.Text.RegularExpressions.Regex.Match(local, @"\$\([^)]+\s");
            while (match.Success)
            {
                if (accessor.StaticMember)
                local = local.Substring(0, match.Index) + dataLua.DoString("return " + match.Value.Substring(2))[0] + local.Substring(match.Index + match.Length);
                else
                local = local.Substring(0, match.Index) + this.accessor.StaticHost.GetType().GetMethod(
                     match.Value.Trim('$', '(', ' '),BindingFlags.IgnoreCase | BindingFlags.Static |
                        BindingFlags.Public | BindingFlags.NonPublic)
                    .Invoke(null, null).ToString() + local.Substring(match.Index + match.Length);

                // Each loop searches again from the start of the rewritten text, so a replacement
                // that contains a new placeholder is expanded too.
                match = System.Text.RegularExpressions.Regex.Match(local, @"\$\([^)]+\s");
            }
            match = System.Text.RegularExpressions.Regex.Match(local, @"\$[A-Z0-9\[\]]+\([^)]+\)");
            while (match.Success)
            {
                local = local.Substring(0, match.Index) + accessor.ExecuteFunction(match.Value.Trim('$',';'))[0] + local.Substring(match.Index + match.Length);

                match = System.Text.RegularExpressions.Regex.Match(local, @"\$[A-Z0-9\[\]]+\([^)]+\)");
            }
            return local;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Object Format(Object value)
        {
            // With neither format configured, the raw value is returned unchanged rather than as a
            // string.
            if (FormatValue==null && FormatString == null) return value;
            try
            {
                if (FormatValue != null)
                {
                    // Using dynamic lets any type with a ToString(string, IFormatProvider)
                    // overload be formatted. A type without one raises RuntimeBinderException,
                    // which is turned into the FormatException below.
                    return ((dynamic) value).ToString(GetIngoreInvalidZeroFormatString(FormatValue.Value),
                        CultureInfo.CurrentCulture);
                }
                return ((dynamic) value).ToString(FormatString, CultureInfo.CurrentCulture);
            }
            catch (RuntimeBinderException)
            {
                throw new FormatException("参数\"" + accessor.Name + "\"不支持其\"" + FormatString + "\"格式化");
            }
        }

        /// <summary>
        /// Reads the index from the runtime type name after its first underscore, so a type named
        /// "Gain_2" gives 2. Callers add one, so the index used elsewhere is one-based.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int ArrayIndex()
        {
            return Int32.Parse(GetType().Name.Substring(GetType().Name.IndexOf('_') + 1));
        }

        //解析toc1格式的参数描述
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void DoParseParameter()
        {
            // For array members that are not properties, the accessor's index function is invoked
            // with the one-based index before the attributes are read. The target is the host, or
            // null for static members. IndexInvalidate at the end runs for every array member.
            if (accessor.AccessorInfo.IsArray == true && accessor.AccessorInfo.MemberType != AccessorMemberTypes.Property)
            {
                accessor.GetIndexFunc2().Invoke(accessor.StaticMember == true ? null : accessor.Host,
                    new Object[] { ArrayIndex()+1 });
            }
            CompositionParameter compositionParameter;
            CompositionMethod compositionMethod;

                compositionParameter =(CompositionParameter) accessor.AccessorInfo.GetCustomAttribute(typeof(CompositionParameter));
            compositionMethod = (CompositionMethod)accessor.AccessorInfo.GetCustomAttribute(typeof(CompositionMethod));
            // A member with neither CompositionParameter nor CompositionMethod is not exported;
            // when both are present, CompositionParameter wins.
            if (compositionParameter == null && compositionMethod == null)
            {
                throw new DataNotExportException();
            }
            if (compositionParameter != null)
            {
                // Multi-dimensional parameters get the one-based index appended, so the name
                // "Gain" with type suffix 0 becomes "Gain1".
                if (compositionParameter.MultiDim == true)
                {
                    Name = compositionParameter.Name + (ArrayIndex() + 1);
                }
                else
                {
                    Name = compositionParameter.Name;
                }
                Desc = compositionParameter.Desc;
                if (compositionParameter.Format != null)
                {
                    DoParseFormat(compositionParameter.Format);   
                }
            }
            else
            {
                Name = compositionMethod.Name;
                Desc = compositionMethod.Desc;
            }
            

            if (accessor.AccessorInfo.IsArray == true)
            {
                accessor.IndexInvalidate();
            }
        }


        /// <summary>
        /// Builds metadata from an attribute dictionary without using any instance. The display
        /// name comes from displayName, falling back to name. The text after the first '@' in the
        /// description (or in the name, when there is no description) carries limit expressions and
        /// TAG(...) lists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IPhoenixMetaData AttrsToMetaData(IReadOnlyDictionary<string, object> attrs)
        {
            var attrDesc = attrs.FirstOrDefault(k => k.Key.Equals("description")).Value as string;
            // 再次解析 Name 得到名称
            var showName = attrs.FirstOrDefault(k => k.Key.Equals("displayName")).Value as string ?? attrs.FirstOrDefault(few => few.Key.Equals("name")).Value as string;
            // 如果没有，得到属性默认的名称

            var showDesc = attrs.FirstOrDefault(k => k.Key.Equals("displayDescription")).Value as string;
            // 显示的描述

            // 设置显示模式
            var showMode = SetMode(attrs);

            var tags = new List<String>();

            // Splits the display name into a leading label, an optional parenthesised part and an
            // optional "@tag": "Gain (dB)@Amp" gives the name "Gain" and the tag "Amp".
            var m = new RegularExpressions().Pattern(@"(?<=^|\s)(.*?)\s*(\((.*?)\))?(@(?<tag>.*?))?$").Regex(attrs.FirstOrDefault(k => k.Key.Equals("displayName")).Value as string ?? attrs.FirstOrDefault(few => few.Key.Equals("name")).Value as String);
            if (m.Success)
            {
                showName = m.Groups[1].ToString();
                if (m.Groups["tag"].Success)
                {
                    tags.Add(m.Groups["tag"].ToString());
                }
            }

            var phoenixDescription = new RegularExpressions()
                .Pattern(@"(?<=@)(.*)")
                .Regex(attrDesc != null ? attrDesc : attrs.FirstOrDefault(k => k.Key.Equals("name")).Value as string);

            int? precision = null;
            
            var format = attrs.FirstOrDefault(k => k.Key.Equals("format")).Value as string;

            // Named UI formats are kept as given and leave precision null, except HEX and BIN,
            // which become "X2" and "B8".
            var uiAttrs = new []{"HEX", "BIN", "LIN", "LOG", "INT", "FIX", "EXP", "IP4", "MAC", "DATE", "TIME", "BYTES", "BITS", "ST", "TOGGLE", "TOKEN"};
            if (uiAttrs.Contains(format))
            {
                switch (format)
                {
                    case "HEX":
                        format = "X2";
                        break;
                    case "BIN":
                        format = "B8";
                        break;
                }
                
            }
            else
            {
                // For other formats, precision is the digit run after a leading n, f or x in
                // either case, so "F3" gives 3.
                precision = new RegularExpressions()
                    .Pattern(@"^[nNfFxX](\d*)")
                    .Match(format)
                    .GetIndex(1)
                    .Int();
            }
            var phoenixMetaData = new PhoenixMetaData()
            {
                Name = showName,
                Description = showDesc,
                Format = format,
                Precision = precision,
                Mode = showMode,
                BaseName = attrs.FirstOrDefault(k => k.Key.Equals("name")).Value as string,
                DynamicChecker = attrs.FirstOrDefault(k => k.Key.Equals("dynamicChecker")).Value as string,
                
                StaticChecker = attrs.FirstOrDefault(k => k.Key.Equals("staticChecker")).Value as string
            };

            if (phoenixDescription != null)
            {
                // Limit expressions map L, G, LE and GE to W, X, Y and Z. The comparison form
                // stores the operator together with the value, so "L>=0" gives W the operator ">="
                // followed by "0"; the assignment form stores only the value after '='.
                var st = new RegularExpressions()
                    .Pattern(@"^(?:(?:(L|G|LE|GE)\s*([<>=]+)\s*(.*))*|((L|G|LE|GE)=(.*))*)$")
                    .Match(phoenixDescription);

                while (st.Success)
                {
                    if (st.Groups[1].Success)
                    {
                        switch(st.Groups[1].ToString())
                        {
                            case "L":
                                phoenixMetaData.W = st.Groups[2].ToString() + st.Groups[3].String();
                                break;
                            case "G":
                                phoenixMetaData.X = st.Groups[2].ToString() + st.Groups[3].String();
                                break;
                            case "LE":
                                phoenixMetaData.Y = st.Groups[2].ToString() + st.Groups[3].String();
                                break;
                            case "GE":
                                phoenixMetaData.Z = st.Groups[2].ToString() + st.Groups[3].String();
                                break;
                        }
                    }
                    else
                    {
                        switch(st.Groups[5].ToString())
                        {
                            case "L":
                                phoenixMetaData.W = st.Groups[6].ToString();
                                break;
                            case "G":
                                phoenixMetaData.X = st.Groups[6].ToString();
                                break;
                            case "LE":
                                phoenixMetaData.Y = st.Groups[6].ToString();
                                break;
                            case "GE":
                                phoenixMetaData.Z = st.Groups[6].ToString();
                                break;
                        }
                    }
                   

                    st = st.NextMatch();
                }
            }

            if (phoenixDescription != null)
            {
                // Each TAG(...) group is split on ';', so "TAG(io;fast)" adds the tags "io" and
                // "fast" after any tag taken from the name.
                foreach (var unit in new RegularExpressions().Pattern(@"TAG\(([^\)]+)\)").Regex(phoenixDescription).MultiMatchs())
                {
                    tags.AddRange(unit.Split(';').ToList());
                }
            }

            phoenixMetaData.Tags = tags;
            return phoenixMetaData;
        }

        
        /// <summary>
        /// Chooses the mode from the "mode" attribute by case-insensitive prefix: "exec..." gives
        /// Exec, anything starting with 'w' gives WriteOnly, and a missing or other value such as
        /// "read" gives ReadWrite.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PhoenixPropertyMode SetMode(IReadOnlyDictionary<string, object> attrs)
        {
            var mode = attrs.FirstOrDefault(k => k.Key.Equals("mode")).Value as string;
            if (mode != null)
            {
                if (mode.StartsWith("exec", StringComparison.OrdinalIgnoreCase))
                {
                    return PhoenixPropertyMode.Exec;
                }

                if (mode.StartsWith("w", StringComparison.OrdinalIgnoreCase))
                {
                    return PhoenixPropertyMode.WriteOnly;
                }
            }
            return PhoenixPropertyMode.ReadWrite;
        }

        /// <summary>
        /// An empty format, or one that does not start with '[' or '(', is used as the format
        /// string directly. Otherwise the text from the second character up to the first ']' names
        /// a range, and that ']' must be present. The text inside the first parentheses is an
        /// optional format name. Both go to phoenix.getFormat, which returns entries keyed by user
        /// level; for example, "[RANGE](F2)" passes "RANGE" and "F2".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DoParseFormat(string format)
        {
            if (format.Length < 1 || (format[0] != '[' && format[0] != '('))
            {
                FormatString = format;
                return;
            }
            String rangeStr = format.Substring(1, format.IndexOf(']') - 1);
            String formatStr = null;
            if (format.IndexOf(')') > -1)
            {
                formatStr = format.Substring(format.IndexOf('(') + 1, format.IndexOf(')') - 1 - format.IndexOf('('));
            }
            IDictionary formatData = (IDictionary)dataLua.ExecuteFunction("phoenix.getFormat", rangeStr, formatStr)[0];
            String[] users;
            // A known user level starts the search at that level and falls through to the higher
            // ones, so DEVELOPER tries DEVELOPER and then MANUFACTURER. Any other value is tried
            // alone, with OPERATOR passed to WellKnown as the default.
            if (ParameterInfo.users.Contains(Project.Current.Properties.WellKnown("UserType", string.Empty)))
            {
                users = new ArrayList(ParameterInfo.users).ToArray().Select(s => s.ToString()).ToArray();
                users = users.Skip(Array.IndexOf(users, Project.Current.Properties.WellKnown("UserType", users[0]))).ToArray();
            }
            else
            {
                users = new[] { Project.Current.Properties.WellKnown("UserType", ParameterInfo.users[0]) };
            }
            int index = 1;
            // Stops at the first user level whose entry sets a format. A level with no entry, or
            // with an unlisted TYPE, moves on to the next level.
            while (index <= users.Length && FormatString == null && FormatValue == null)
            {
                String currentName = users[index - 1];
                if (formatData.Contains(currentName))
                {
                    IDictionary formatItem = (IDictionary)formatData[currentName];
                    switch (Convert.ToInt32(formatItem["TYPE"]))
                    {
                        case 1:
                            String f = Convert.ToString(formatItem["FORMAT"]);
                            // A one-character format is lowercased and given the width 02, so "X"
                            // becomes "x02".
                            FormatString = f.Length == 1 ? f.ToLower() + "02" : f;
                            break;
                        case -1:
                            FormatString = "";
                            break;
                        case 0:
                            FormatString = "";
                            break;
                        case 2:
                            String s = formatItem["FORMAT"].ToString();
                            // TYPE 2 pads an odd-length FORMAT with a leading space and reads its
                            // first two characters as hex, so "1F00" sets FormatValue to 31. A
                            // FORMAT of two characters or fewer sets only the empty FormatString.
                            s = s.Length%2 == 0 ? s : " " + s;
                            FormatString = "";
                            if (s.Length > 2)
                                FormatValue = Convert.ToInt32(s.Substring(0, 2), 16);
                            break;
                    }
                }
                ++index;
            }
        }

        /// <summary>
        /// Emits the hex digits of numbers least significant first and stops when the value reaches
        /// zero: 31 (0x1F) gives "F1", and 0 gives an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetIngoreInvalidZeroFormatString(int numbers)
        {
            var formatString = new char[128];
            int i;
            for (i = 0; numbers != 0; ++i)
            {
                var i1 = numbers%16;
                if (i == 0)
                {
                    formatString[i] = i1.ToString("X")[0];
                }
                else
                {
                    if (formatString[i - 1] == '0' && i1 == 0)
                    {
                        formatString[i] = '0';
                    }
                    else
                    {
                        formatString[i] = i1.ToString("X")[0];
                    }
                }
                numbers /= 16;
            }
            return new string(formatString, 0, i);
        }

        public enum CType
        {
            Check_None = 0,
            Check_Range = 1,
            Check_Enum = 2,
            Check_Func = 3,
        }
    }
}
