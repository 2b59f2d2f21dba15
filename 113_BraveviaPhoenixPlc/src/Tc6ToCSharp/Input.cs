/*
 * Generates C# source for the PLC input layer: one class per network level (Realtime, Critical,
 * Normal, Idle) that buffers the refer variables used at that level, plus a static accessor
 * manager holding one accessor object per refer variable. The constructor sorts TotalReferVars
 * into the static per-level lists by the flags of each TargetNetworkLevel. It must therefore run
 * after the refer variables are registered and before GetSourceCode. In the generated code, a
 * level's Read copies accessor values into private fields, its properties read those fields and
 * flag writes, and Write pushes only the flagged fields back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    public class Input
    {
        public Input()
        {
            // Rebuilt on every construction, replacing any lists held earlier in the static field.
            NetworkLevelReferVars = new Dictionary<NetworkLevel, List<ReferVar>>() 
            {
                {NetworkLevel.Realtime, new List<ReferVar>()},
                {NetworkLevel.Critical, new List<ReferVar>()},
                {NetworkLevel.Normal, new List<ReferVar>()},
                {NetworkLevel.Idle, new List<ReferVar>()}
            };

            // A variable targeted at several levels goes into each matching list. One with no
            // level flags goes into none, but it still gets an accessor from the full snapshot
            // below.
            foreach (var item in TotalReferVars.Values)
            {
                if (item.TargetNetworkLevel.HasFlag(NetworkLevel.Normal))
                {
                    NetworkLevelReferVars[NetworkLevel.Normal].Add(item);
                }

                if (item.TargetNetworkLevel.HasFlag(NetworkLevel.Critical))
                {
                    NetworkLevelReferVars[NetworkLevel.Critical].Add(item);
                }

                if (item.TargetNetworkLevel.HasFlag(NetworkLevel.Realtime))
                {
                    NetworkLevelReferVars[NetworkLevel.Realtime].Add(item);
                }

                if (item.TargetNetworkLevel.HasFlag(NetworkLevel.Idle))
                {
                    NetworkLevelReferVars[NetworkLevel.Idle].Add(item);
                }
            }
            // Snapshot taken now; refer variables added later get no accessor field.
            allNetworksReferVars = TotalReferVars.Values.ToList<ReferVar>();
        }

        private readonly string gAccessor = "AccessorObjectManager";
		private readonly string acccessorObjectTypeName = "IAccessorObject";
        private readonly string createAcccessorObjectAction = "AccessorObjectFactory.GetAccessorObject"; //仅用于为变量生成访问对象
        //当前所有变量引用
        private static List<ReferVar> allNetworksReferVars = new List<ReferVar>();
        /// <summary>
        /// Shared by all instances; the constructor only reads it.
        /// </summary>
        internal static Dictionary<string, ReferVar> TotalReferVars = new Dictionary<string, ReferVar>();
        //各种网络介质需要的引用变量
        internal static Dictionary<NetworkLevel, List<ReferVar>> NetworkLevelReferVars;
		
		private string accessorDeclaredString;
        private string accessorInitString;
        private string levelDeclaredString;
        private string levelInitString;
		
		/// <summary>
		/// Produces the static AccessorObjectManager class. Its static constructor calls
		/// Initialization, and the Initialized flag set at the end of the generated try block makes
		/// later calls return at once. Doubled braces in the templates escape literal braces for
		/// string.Format.
		/// </summary>
		private string GetAccessorSourceCode()
        {
            //先生成当前各个级别使用的变量字符串
            GenerateAccessorString(Input.allNetworksReferVars, this.gAccessor, true);

            string template = @"
	public static class {0}
	{{
		static {0}()
		{{
			Initialization();
		}}

		public static bool Initialized = false;
{1}
		public static void Initialization()
        {{
{2}
        }}
	}}";
            //填充代码变量与初始化代码
            return string.Format(template,
                 this.gAccessor, //0                 
                 accessorDeclaredString,//1
                 accessorInitString); //2                 
        }
		
		
		/// <summary>
		/// Emits one accessor field and one initialization line per distinct Name; later variables
		/// with a name already seen are skipped. Value types get the generic accessor, typed int
		/// for enums and the raw type name otherwise; other types use the untyped form. Quotes in
		/// paths are escaped for the string literal. Example: a System.Double variable N with raw
		/// type double and path p gives "internal static IAccessorObject&lt;double&gt; N;" and "N =
		/// AccessorObjectFactory.GetAccessorObject&lt;double&gt;("p");".
		/// </summary>
		private void GenerateAccessorString(List<ReferVar> list, string inputName, bool isMajorInput)
        {
            StringBuilder declarationBuilder = new StringBuilder();
            StringBuilder initBuilder = new StringBuilder();

            Dictionary<string, ReferVar> allVars = new Dictionary<string, ReferVar>();
            foreach (ReferVar item in list)
            {
                if (!allVars.ContainsKey(item.Name))
                {
                    allVars.Add(item.Name, item);
                    string statStr = item.IsEnum ? "int" : item.RawTypeName;
                    string path = item.Path.Replace("\"", "\\\"");
                    if (Type.GetType(item.Type).IsValueType)
                    {
                        declarationBuilder.AppendLine(string.Format("internal static {0}<{1}> {2};", this.acccessorObjectTypeName, statStr, item.Name));
                        initBuilder.AppendLine(string.Format("{0} = {1}<{2}>(\"{3}\");", item.Name, this.createAcccessorObjectAction, statStr, path));
                    }
                    else
                    {
                        declarationBuilder.AppendLine(string.Format("internal static {0} {1};", this.acccessorObjectTypeName, item.Name));
                        initBuilder.AppendLine(string.Format("{0} = {1}(\"{2}\");", item.Name, this.createAcccessorObjectAction, path));
                    }
                }
            }

            this.accessorDeclaredString = declarationBuilder.ToString();
            // Assigned as the last step inside the try, so a failing accessor leaves Initialized
            // false, and the wrapping exception names inputName.
            var initSynstring = "Initialized = true;"; 
            
            string tpl = @"
                try
			    {{
                    if (Initialized)
                        return;
{0}
{1}
			    }}
			    catch (Exception ex)
			    {{
				    throw new Exception(""{2} Initialized failed"", ex);
			    }}";

            this.accessorInitString = string.Format(tpl, initBuilder.ToString(), initSynstring, inputName);
        }
		
		 #region 生成每个级别的变量声明和属性方法
        /// <summary>
        /// Emits the class for one level, named after it, for example RealtimeInput.
        /// GenerateLevelString must run first because it fills levelDeclaredString and
        /// levelInitString, which the template reads. The class is a lazily created singleton
        /// implementing IInput, and its Initiate method is emitted empty.
        /// </summary>
        private string GetLevelInputSourceCode(NetworkLevel networkLevel)
        {
            List<ReferVar> currentList = Input.NetworkLevelReferVars[networkLevel];
            string inputName = string.Format("{0}Input", networkLevel);
            //先生成当前各个级别使用的变量字符串
            GenerateLevelString(currentList, inputName);

            string template = @"
	public class {0} : IInput
	{{
		protected static {0} instance;
		public static {0} GetInstance()
		{{
			if(instance == null)
			{{
				instance = new {0}();
			}}
			return instance;
		}}

{1}
{2}

		public void Initialization()
        {{
{3}
        }}

        public void Initiate()
        {{
        }}

        public void Read()
        {{
{4}
		}}

        public void Write()
        {{
{5}
		}}
    }}";
            //填充代码变量与初始化代码
            return string.Format(template,
                 inputName, //0                 
                 levelDeclaredString,//1
                 GetLevelPropertyString(currentList),//2
                 levelInitString, //3
                 GetLevelReadString(currentList, networkLevel), //4
                 GetLevelWriteString(currentList)); //5
        }
		
		private string GetLevelPropertyString(List<ReferVar> list)
        {
            StringBuilder readCode = new StringBuilder();
            foreach (ReferVar item in list)
            {
                readCode.AppendLine(GetLevelPropertyLine(item));
            }
            return readCode.ToString();
        }

        /// <summary>
        /// Builds a public property over a private field of item.Type. Readable variables get a
        /// getter returning the field. Writable ones get a setter that also raises a volatile flag,
        /// and only they get the flag field. Example: a read-write variable yields getter, setter,
        /// field and flag, while a read-only one has no setter and no flag.
        /// </summary>
        private string GetLevelPropertyLine(ReferVar item)
        {
            var getter = string.Empty;
            var setter = string.Empty;
            var flagField = string.Empty; ;
            var setValue = string.Empty;
            if (item.CanRead)
            {
                setValue = string.Format("return {0}; ",item.PrivateDeclareName);
                getter = string.Format("get{{ {0} }}", setValue);
            }
            
            if (item.CanWrite)
            {
                setter = @"set
                        { 
                            "+item.PrivateDeclareName+@" = value;
                            "+item.PrivateDeclareName_Flag+@" = true;
                        }";
				flagField = string.Format("private volatile bool {0} = false;", item.PrivateDeclareName_Flag);
            }

            var variable = string.Format("private {0} {1};",item.Type,item.PrivateDeclareName);
            return string.Format(@"
                    #region {0}

		            public {1} {2}
		            {{
                        {3}
                        {4}
		            }}
                    {5}
                    {6}
                    #endregion
                    ", item.Path, item.Type, item.DeclareName,
                       getter, setter,
					   variable,flagField);
        }

        /// <summary>
        /// Each readable variable is refreshed from its accessor, cast to int for enums or to the
        /// raw type name otherwise. Generation throws when a variable claims read access but the
        /// accessor at its path cannot read. Only the Realtime class also calls
        /// PLCExecuter.Instance.UpdateRTPLCVars() after the reads.
        /// </summary>
        private string GetLevelReadString(List<ReferVar> list, NetworkLevel networkLevel)
        {
            StringBuilder readCode = new StringBuilder();
            readCode.AppendLine("object obj = null;");
            foreach (ReferVar item in list)
            {
                if (item.CanRead)
                {
                    if (!AccessorObjectFactory.GetAccessorObject(item.Path).CanRead)
                    {
                        throw new Exception(string.Format("PLC Read/Write config error:{0}",item.Path));
                    }
                    readCode.AppendLine(string.Format("{0} = ({1}){2}.{3}.Value;",
                                               item.PrivateDeclareName,
                                               item.IsEnum ? "int" : item.RawTypeName,
                                               this.gAccessor,
                                               item.Name));
                }
            }

            if (networkLevel == NetworkLevel.Realtime)
            {
                readCode.AppendLine("PLCExecuter.Instance.UpdateRTPLCVars();");
            }
            return readCode.ToString();
        }

        /// <summary>
        /// Every variable not marked R must have a writable accessor, checked before CanWrite, or
        /// generation throws. For writable variables, the emitted block runs only when the flag is
        /// set: it clears the flag, then writes the field back with the same cast as Read. Several
        /// assignments between two Write calls therefore produce one write of the latest value.
        /// </summary>
        private string GetLevelWriteString(List<ReferVar> list)
        {
            var tpl = @"if ({0})
                        {{
                            {0} = false; 
                            {1}
                        }}";
            string tpl_value = string.Empty;
            StringBuilder writeCode = new StringBuilder();
            writeCode.AppendLine("object obj = null;");
            foreach (ReferVar item in list)
            {
                if (item.TypeInfo.IOAttr != PlcIO.R)
                {
                    if (!AccessorObjectFactory.GetAccessorObject(item.Path).CanWrite)
                    {
                        throw new Exception(string.Format("PLC Read/Write config error:{0}",item.Path));
                    }
                    if (item.CanWrite)
                    {
                        string staticType = item.IsEnum ? "int" : item.RawTypeName;
                        tpl_value = string.Format("{0}.{1}.Value = ({3}){2};",this.gAccessor,item.Name,item.PrivateDeclareName,staticType);
                        writeCode.AppendLine(string.Format(tpl,item.PrivateDeclareName_Flag,tpl_value));
                    }
                }
            }

            return writeCode.ToString();
        }
		
		/// <summary>
		/// Declarations stay empty. The generated Initialization copies readable values from the
		/// accessors inside a try that reports inputName on failure.
		/// </summary>
		private void GenerateLevelString(List<ReferVar> list, string inputName)
        {
            StringBuilder declarationBuilder = new StringBuilder();
            StringBuilder initBuilder = new StringBuilder();

            //初始化代码片段
            Dictionary<string, ReferVar> allVars = new Dictionary<string, ReferVar>();

            levelDeclaredString = declarationBuilder.ToString();

			var tpl = @"
                try
			    {{
{0}
{1}
{2}
			    }}
			    catch (Exception ex)
			    {{
				    throw new Exception(""{3} Initialized failed"", ex);
			    }}";
            string initSynstring = string.Empty;

            this.levelInitString = string.Format(tpl,
                initBuilder.ToString(),
                GetLevelInitSyncString(list),
                initSynstring,
                inputName);
        }
		
		        /// <summary>
        /// 生成同步变量等的代码片段
        /// </summary>
        private string GetLevelInitSyncString(List<ReferVar> list)
        {
            // Same reads as GetLevelReadString, but with no accessor capability check and no
            // Realtime update call.
            StringBuilder readCode = new StringBuilder();
            readCode.AppendLine("object obj = null;");
            foreach (ReferVar item in list)
            {
                if (item.CanRead)
                {
                    readCode.AppendLine(string.Format("{0} = ({1}){2}.{3}.Value;",
                                               item.PrivateDeclareName,
                                               item.IsEnum ? "int":item.RawTypeName,
                                               this.gAccessor,
                                               item.Name));
                }
            }
            return readCode.ToString();
        }
        #endregion
		
		 /// <summary>
        /// 输入文件源码(c#)
        /// </summary>
        /// <returns></returns>
        public string GetSourceCode()
        {
            // Emits the four level classes in fixed order, then the accessor manager, all inside
            // namespace CSPLC. Each GetLevelInputSourceCode call overwrites the shared level
            // strings, so these calls must stay sequential.
            StringBuilder kernel = new StringBuilder();
            kernel.AppendLine(GetLevelInputSourceCode(NetworkLevel.Realtime));
            kernel.AppendLine(GetLevelInputSourceCode(NetworkLevel.Critical));
            kernel.AppendLine(GetLevelInputSourceCode(NetworkLevel.Normal));
            kernel.AppendLine(GetLevelInputSourceCode(NetworkLevel.Idle));
            kernel.AppendLine(GetAccessorSourceCode());

            string template = @"
namespace CSPLC
{{
    {0}
}}";
            //填充代码变量与初始化代码
            string inputCode = string.Format(template, kernel.ToString());
            return inputCode;
        }
		
		/// <summary>
		/// Maps the three CLR types used for refer variables to a conversion expression on param;
		/// any other type yields an empty string.
		/// </summary>
		private string GetConvertToLine(ReferVar item,string param="obj")
        {
            if (item.Type == "System.Boolean")
                return string.Format("Convert.ToBoolean({0})", param);
            else if (item.Type == "System.String")
                return string.Format("({0}).ToString()",param);
            else if (item.Type == "System.Double")
                return string.Format("Convert.ToDouble({0})",param);
            else
                return "";
        }

        /// <summary>
        /// Maps each C# primitive raw type name to the matching Convert call on param; an unknown
        /// name yields the text "Invalid RawType".
        /// </summary>
        private string GetRawTypeLine(ReferVar item,string param)
        {
            if(item.RawTypeName == "bool")
                return string.Format("Convert.ToBoolean({0})",param);
            else if(item.RawTypeName == "string")
                return string.Format("({0}).ToString()",param);
            else if(item.RawTypeName == "sbyte")
                return string.Format("Convert.ToSByte({0})",param);
            else if(item.RawTypeName == "byte")
                return string.Format("Convert.ToByte({0})",param);
            else if(item.RawTypeName == "short")
                return string.Format("Convert.ToInt16({0})",param);
            else if(item.RawTypeName == "ushort")
                return string.Format("Convert.ToUInt16({0})",param);
            else if(item.RawTypeName == "int")
                return string.Format("Convert.ToInt32({0})",param);
            else if(item.RawTypeName == "uint")
                return string.Format("Convert.ToUInt32({0})",param);
            else if(item.RawTypeName == "long")
                return string.Format("Convert.ToInt64({0})",param);
            else if(item.RawTypeName == "ulong")
                return string.Format("Convert.ToUInt64({0})",param);
            else if(item.RawTypeName == "float")
                return string.Format("Convert.ToSingle({0})",param);
            else if(item.RawTypeName == "double")
                return string.Format("Convert.ToDouble({0})",param);
            else if(item.RawTypeName == "decimal")
                return string.Format("Convert.ToDecimal({0})",param);
			else
				return "Invalid RawType";
        }
    }
}
