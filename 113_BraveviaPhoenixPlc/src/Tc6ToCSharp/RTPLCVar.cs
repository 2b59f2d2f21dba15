/*
 * Describes one real-time PLC variable before compilation expansion. The constructor parses the
 * raw value type, name and value. It maps the type to an IL type and a .NET type name, and derives
 * scope, module info and compiled name from the pipe-separated raw name. Once the compiler has set
 * IlName, LinkToRTPLCDevice builds delegates that read and write the value as a double through a
 * device object, and GetValue and SetValue convert that double to and from text. The mapping,
 * debug flag, linked member info and both delegates are [NonSerialized], so a deserialized
 * instance has to be linked again before GetValue or SetValue are used.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    /// <summary>
    /// 实时变量, 编译展开前
    /// </summary>
    [Serializable]
    internal class RTPLCVar
    {
        [NonSerialized]
        private readonly IMapping mapping;
        [NonSerialized]
        private bool isUsedInDebugging;
        [NonSerialized]
        private object plcVarMemberInfo;
        [NonSerialized]
        private Action<double> setValueAction;
        [NonSerialized]
        private Func<double> getValueAction;

        /// <summary>
        /// Keyed by enum member name: Item1 is the IL type and Item2 the .NET type name that
        /// GetValue passes to Type.GetType. The constructor indexes it right after Enum.Parse
        /// accepts the same string, so every enum member needs an entry here.
        /// </summary>
        private static readonly Dictionary<string, Tuple<string, string>> rawValueTypeMaps = new Dictionary<string, Tuple<string, string>>();

        static RTPLCVar()
        {
            rawValueTypeMaps.Add(RTPLCVarRawValueType.BOOL.ToString(), new Tuple<string, string>("INT", "System.Boolean"));
            rawValueTypeMaps.Add(RTPLCVarRawValueType.LREAL.ToString(), new Tuple<string, string>("DOUBLE", "System.Double"));
            rawValueTypeMaps.Add(RTPLCVarRawValueType.REFERENCE.ToString(), new Tuple<string, string>("INT", "System.Int32"));
        }

        /// <summary>
        /// Bravevia.Phoenix.Framework.IPlcVar.ProjectName
        /// </summary>
        public string ProjectName { get; private set; }

        /// <summary>
        /// Bravevia.Phoenix.Framework.IPlcVar.ValueType
        /// </summary>
        public RTPLCVarRawValueType RawValueType { get; private set; }

        /// <summary>
        /// Bravevia.Phoenix.Framework.IPlcVar.Name
        /// </summary>
        public string RawName { get; private set; }

        /// <summary>
        /// 编译器名字
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Bravevia.Phoenix.Framework.IPlcVar.Value
        /// </summary>
        public string RawValue { get; private set; }

        /// <summary>
        /// 原始草图中定义的数据类型，可能值的类型为 INT,DOUBLE
        /// </summary>
        public string IlType { get; private set; }

        /// <summary>
        /// Bravevia.Phoenix.Framework.IPlcVar.TypeString
        /// </summary>
        public string Type { get; private set; }

        /// <summary>
        /// 变量所在Module信息,<FB/Module:Module名称,网络名称>
        /// 若变量为全局变量，则为空
        /// </summary>
        public Tuple<string, string> ModuleInfo { get; private set; }

        /// <summary>
        /// 变量的作用域类型
        /// </summary>
        public RTPLCVarScopeType ScopeType { get; private set; }

        /// <summary>
        /// 编译器转换后的名字
        /// </summary>
        public string CompiledName { get; private set; }

        /// <summary>
        /// 编译Module时变量的名字
        /// </summary>
        public string IlName { get; set; }

        /// <summary>
        /// 编译Module时初始值
        /// </summary>
        public string IlValue { get; set; }

        /// <summary>
        /// 当前引用变量是否被调试器使用
        /// </summary>
        public bool IsUsedInDebug
        {
            get
            {
                return isUsedInDebugging;
            }
            // A true value is kept only for FB members; globals (ModuleInfo null) and Module
            // locals (Item1 "Module") always store false.
            set
            {
                //目前调试器支持功能块内的变量
                isUsedInDebugging = value && ModuleInfo != null && ModuleInfo.Item1 == "FB";
            }
        }

        /// <summary>
        /// Order matters: RawName is normalised before ParseRawName splits it, and ParseRawValue
        /// runs last because a REFERENCE resolves its IL value through Name, which ParseRawName may
        /// have replaced with the mapped output name.
        /// </summary>
        public RTPLCVar(string projectName, string rawValueType, string rawName, string rawValue, IMapping mapping)
        {
            ProjectName = projectName;
            // Enum.Parse is case-sensitive here, so only the exact names BOOL, LREAL and REFERENCE
            // are accepted; anything else throws.
            RawValueType = (RTPLCVarRawValueType)Enum.Parse(typeof(RTPLCVarRawValueType), rawValueType);
            RawName = PLC.TransferToPrefix_G(rawName);

            RawValue = rawValue;
            this.mapping = mapping;

            IlType = rawValueTypeMaps[rawValueType].Item1;
            Type = rawValueTypeMaps[rawValueType].Item2;

            ParseRawName();
            ParseRawValue();
        }

        private void ParseRawName()
        {
            // RemoveEmptyEntries drops empty segments, so a doubled '|' shifts every later index
            // used below.
            var strArr = RawName.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

            //FB/Module|XXX|名称 或 本地变量
            if (RawName.StartsWith("Module|", StringComparison.Ordinal))
            {
                // With project P, "Module|M1|x" gives ModuleInfo ("Module","M1"), Name "x" and
                // CompiledName "CSPLC_P.P_Module_M1.local_x".
                ModuleInfo = new Tuple<string, string>(strArr[0], strArr[1]);
                Name = strArr[2];
                ScopeType = RTPLCVarScopeType.Local;
                CompiledName = "CSPLC_" + ProjectName + "." + ProjectName + "_" + ModuleInfo.Item1 + "_" + ModuleInfo.Item2 + ".local_" + Name;
            }
            //FB/FB/FB类型/名称 或 FB/FB/FB类型/In或Out/名称
            else if (RawName.StartsWith("FB|", StringComparison.Ordinal))
            {
                ModuleInfo = new Tuple<string, string>(strArr[0], strArr[2]);
                // "FB|F1|T|In|a" has five segments: RawName is shortened to "FB|F1|T|a",
                // ModuleInfo is ("FB","T"), ScopeType is In, and CompiledName is
                // "CSPLC_P.P_FB_T_Realtime.in_a". The fourth segment must spell Local, Global, In
                // or Out exactly.
                if (strArr.Length > 4)
                {
                    RawName = strArr[0] + "|" + strArr[1] + "|" + strArr[2] + "|" + strArr[4];
                    Name = strArr[4];
                    ScopeType = (RTPLCVarScopeType)Enum.Parse(typeof(RTPLCVarScopeType), strArr[3]);
                    CompiledName = "CSPLC_" + ProjectName + "." + ProjectName + "_" + ModuleInfo.Item1 + "_" + ModuleInfo.Item2 + "_Realtime." + strArr[3].ToLower() + "_" + Name;
                }
                else
                {
                    // The four-segment form "FB|F1|T|b" is a local:
                    // "CSPLC_P.P_FB_T_Realtime.local_b".
                    Name = strArr[3];
                    ScopeType = RTPLCVarScopeType.Local;
                    CompiledName = "CSPLC_" + ProjectName + "." + ProjectName + "_" + ModuleInfo.Item1 + "_" + ModuleInfo.Item2 + "_Realtime.local_" + Name;
                }
            }
            //GlobalVar|名称
            else
            {
                // Globals leave ModuleInfo null. References get no CompiledName, and their Name is
                // swapped for the mapped output only when the mapping has one.
                ScopeType = RTPLCVarScopeType.Global;
                Name = RawName;

                if (RawValueType != RTPLCVarRawValueType.REFERENCE)
                {
                    CompiledName = "CSPLC_" + ProjectName + ".RealtimeReferVars.Global_" + Name;
                }

                if (RawValueType == RTPLCVarRawValueType.REFERENCE)
                {
                    //替换成实际名称
                    string outputName;
                    if (mapping.TryGetMappedOutput(RawName, out outputName))
                    {
                        Name = outputName;
                    }
                }
            }
        }

        /// <summary>
        /// BOOL text "True" or "false" becomes "1" or "0". LREAL is parsed and reprinted with the
        /// current culture, so "1.50" becomes "1.5".
        /// </summary>
        private void ParseRawValue()
        {
            switch (RawValueType)
            {
                case RTPLCVarRawValueType.BOOL:
                    IlValue = Boolean.Parse(RawValue) ? "1" : "0";
                    break;
                case RTPLCVarRawValueType.LREAL:
                    IlValue = Double.Parse(RawValue).ToString();
                    break;
                case RTPLCVarRawValueType.REFERENCE:
                    RefreshIlValue();
                    break;
            }
        }

        /// <summary>
        /// For Name "A.B.c", the property "c_Obj" (public or not) is read from the accessor's
        /// parent value, and IlValue becomes that object's Address. A Name without a dot uses the
        /// whole name. Non-reference types leave IlValue unchanged.
        /// </summary>
        public void RefreshIlValue()
        {
            if (RawValueType == RTPLCVarRawValueType.REFERENCE)
            {
                var parent = AccessorObjectFactory.GetAccessorObject(Name).Parent.Value;

                var addressInfoObj = parent.GetType().GetProperty(Name.Substring(Name.LastIndexOf('.') + 1) + "_Obj",
                    BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                var addrObj = addressInfoObj.GetValue(parent);
                var addrProperty = addressInfoObj.PropertyType.GetProperty("Address",
                    BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                IlValue = (string)addrProperty.GetValue(addrObj);
            }
        }

        /// <summary>
        /// The double from the device is converted to Type: 1.0 for a BOOL gives "True", and 2.5
        /// for a REFERENCE gives "2" because Convert rounds half to even.
        /// </summary>
        public string GetValue()
        {
            return Convert.ChangeType(getValueAction(), System.Type.GetType(Type)).ToString();
        }

        /// <summary>
        /// "true" or "False" map to 1 or 0. Any other text must parse as a double in the current
        /// culture, otherwise Double.Parse throws before the device is touched.
        /// </summary>
        public void SetValue(string valueStr)
        {
            double dbValue = 0;
            bool boolValue;
            if (Boolean.TryParse(valueStr, out boolValue))
            {
                dbValue = boolValue ? 1 : 0;
            }
            else
            {
                dbValue = Double.Parse(valueStr);
            }

            setValueAction(dbValue);
        }

        public void LinkToPLCVar(object plcVarMemberInfo)
        {
            this.plcVarMemberInfo = plcVarMemberInfo;
        }

        public object GetLinkedPLCVarMemberInfo()
        {
            return plcVarMemberInfo;
        }

        /// <summary>
        /// IlName's first character is a marker and the rest an index: "&amp;12" addresses Phx
        /// variable 12, and any other marker selects the non-Phx methods. The device is called
        /// through dynamic, so the method names are only bound at run time. A non-numeric tail
        /// makes int.Parse throw here, when linking, not later.
        /// </summary>
        public void LinkToRTPLCDevice(object rtplcDevice)
        {
            int index = int.Parse(IlName.Substring(1));
            bool isPhxVar = IlName.StartsWith("&");
            setValueAction = (v) =>
            {
                if (isPhxVar)
                    ((dynamic)rtplcDevice).TrySetPhxVarValue(index, v);
                else
                    ((dynamic)rtplcDevice).TrySetNonPhxVarValue(index, v);
            };

            getValueAction = () =>
            {
                // Starts at 0; the result is whatever the device writes into ret, since the Try
                // methods' return values are not used.
                double ret = 0;
                if (isPhxVar)
                    ((dynamic)rtplcDevice).TryGetPhxVarValue(index, out ret);
                else
                    ((dynamic)rtplcDevice).TryGetNonPhxVarValue(index, out ret);
                return ret;
            };
        }

        public enum RTPLCVarRawValueType
        {
            BOOL, LREAL, REFERENCE
        }

        /// <summary>
        /// In and Out come from the fourth segment of an FB raw name; ParseRawName assigns Local
        /// and Global directly.
        /// </summary>
        public enum RTPLCVarScopeType
        {
            Local, Global, In, Out
        }
    }
}
