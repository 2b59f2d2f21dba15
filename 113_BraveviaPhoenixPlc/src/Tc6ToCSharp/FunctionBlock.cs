/*
 * Turns one function-block POU into C# source text. The constructor derives the class and
 * debugging names and the network level. GenerateFunctionBlockCode sorts the interface variables
 * into locals, inputs (IVars) and outputs (OVars), with in/out variables going into both
 * dictionaries, and then builds the network code for the LD bodies. The Get*String methods emit
 * output actions, input and output members, the constructor and the EN property from these
 * dictionaries and from Networks. They therefore see only what GenerateFunctionBlockCode has
 * already added. A name found in both IVars and OVars is how the emitters recognise an in/out
 * variable.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    /// <summary>
    /// 功能块
    /// </summary>
    public class FunctionBlock : Pou
    {
        #region 属性

        /// <summary>
        /// Keyed by variable name; holds plain inputs and in/out variables, each with a LocalVar
        /// built with "in".
        /// </summary>
        internal Dictionary<string, LocalVar> IVars { get; set; }
        /// <summary>
        /// Holds plain outputs and in/out variables, each with a LocalVar built with "out"; a key
        /// that is also in IVars marks an in/out variable.
        /// </summary>
        internal Dictionary<string, LocalVar> OVars { get; set; }
        internal NetworkLevel Level { get; set; }
        internal List<string> FBVars { get; set; }

        #endregion 属性
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pou"></param>
        public FunctionBlock(projectTypesPou pou)
            : base(pou)
        {
            // The same PLC.GetPouClassName(Program.FileName, name, true) form keys
            // Program.curProgram.FBs in GenerateFunctionBlockCode, so block class names and that
            // lookup stay consistent.
            ClassName = PLC.GetPouClassName(Program.FileName, PouName, true);
            DebuggingName = PLC.GetDebugPouClassName(Program.FileName, PouName, true);
            // 32 is only the starting capacity; the dictionaries grow past it.
            IVars = new Dictionary<string, LocalVar>(32);
            OVars = new Dictionary<string, LocalVar>(32);
            Level = CompilerHelper.GetpouNetworkLevel(pou);
            FBVars = new List<string>();
        }

        /// <summary>
        /// 生成功能块代码
        /// </summary>
        public void GenerateFunctionBlockCode()
        {
            try
            {
                projectTypesPou pou = OriginalPou;
                #region 添加输入输出
                // A POU with no interface or no Items adds no variables, but its body is still
                // processed below.
                if (pou.@interface != null && pou.@interface.Items != null)
                {
                    foreach (var item in pou.@interface.Items)
                    {
                        if (item != null && item.variable != null)
                        {
                            try
                            {
                                // Dispatch is on the runtime class name as a string, so a variable
                                // list class with any other name falls to the default case and
                                // throws.
                                var varType = item.GetType().Name;
                                switch (varType)
                                {
                                    // 局部变量
                                    case "projectTypesPouInterfaceLocalVars":
                                        foreach (var var in item.variable)
                                        {
                                            // A local whose type is a derived type naming a
                                            // function-block class already registered in
                                            // Program.curProgram.FBs is not added as a local
                                            // variable. Elementary types (derived is null) and
                                            // unknown derived names are added through AddLocalVar.
                                            var derived = var.type.Item as dataTypeDerived;
                                            if (derived == null || !Program.curProgram.FBs.ContainsKey(PLC.GetPouClassName(Program.FileName, derived.name, true)))
                                            {
                                                AddLocalVar(PouName, var);
                                            }
                                        }
                                        break;
                                    case "projectTypesPouInterfaceInputVars":
                                        foreach (var var in item.variable)
                                        {
                                            AddIVar(var);
                                        }
                                        break;
                                    case "projectTypesPouInterfaceOutputVars":
                                        foreach (var var in item.variable)
                                        {
                                            AddOVar(var);
                                        }
                                        break;
                                    case "projectTypesPouInterfaceInOutVars":
                                        foreach (var var in item.variable)
                                        {
                                            AddIOVar(var);
                                        }
                                        break;
                                    default:
                                        // Any other kind of interface variable list stops
                                        // generation with a compile error naming the list.
                                        throw new VariableException(this, string.Format("变量{0}的所属类型未定义", item.name), item.name, CompileFlag.Error);
                                }
                            }
                            catch
                            {
                                throw;
                            }

                        }
                    }
                }
                #endregion 添加输入输出
                if (pou.body != null)
                {
                    foreach (var body in pou.body)
                    {
                        if (body != null)
                        {
                            // Only LD bodies produce network code; bodies of any other language
                            // are skipped without an error.
                            if (body.ItemElementName == ItemChoiceType.LD)
                            {
                                GenerateNetworkCode(body);
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        #region 添加变量
        /// <summary>
        /// 添加输入变量
        /// </summary>
        /// <param name="var"></param>
        void AddIVar(varListPlainVariable var)
        {
            var varName = var.name;
            // A name may appear only once across inputs and outputs; the first clash found stops
            // with a VariableException, so nothing is added.
            if (IVars.ContainsKey(varName))
            {
                throw new VariableException(this, string.Format("输入变量{0}重复定义", varName), varName, CompileFlag.Error);
            }
            else if (OVars.ContainsKey(varName))
            {
                throw new VariableException(this, string.Format("存在同名输出变量{0}", varName), varName, CompileFlag.Error);
            }
            IVars.Add(varName, new LocalVar(var, "in"));
        }
        /// <summary>
        /// 添加输出变量
        /// </summary>
        /// <param name="var"></param>
        void AddOVar(varListPlainVariable var)
        {
            var varName = var.name;
            if (IVars.ContainsKey(varName))
            {
                throw new VariableException(this, string.Format("存在同名输入变量{0}", varName), varName, CompileFlag.Error);
            }
            else if (OVars.ContainsKey(varName))
            {
                throw new VariableException(this, string.Format("输出变量{0}重复定义", varName), varName, CompileFlag.Error);
            }
            OVars.Add(varName, new LocalVar(var, "out"));
        }
        /// <summary>
        /// 添加输入输出变量
        /// </summary>
        /// <param name="var"></param>
        void AddIOVar(varListPlainVariable var)
        {
            // An in/out name must be absent from both dictionaries, because it is then added to
            // both; a later plain input or output with the same name is rejected by AddIVar or
            // AddOVar.
            var varName = var.name;
            if (IVars.ContainsKey(varName))
            {
                throw new VariableException(this, string.Format("输入变量{0}重复定义", varName), varName, CompileFlag.Error);
            }
            else if (OVars.ContainsKey(varName))
            {
                throw new VariableException(this, string.Format("输出变量{0}重复定义", varName), varName, CompileFlag.Error);
            }
            IVars.Add(varName, new LocalVar(var, "in"));
            OVars.Add(varName, new LocalVar(var, "out"));
        }
        #endregion 添加变量
        /// <summary>
        /// 生成局部变量声明语句
        /// </summary>
        /// <param name="varName"></param>
        /// <returns></returns>
        internal override string GenerateLocalVarString(string varName)
        {
            // The base lookup returns string.Empty when the name is not found; an input name then
            // resolves to "in_" + name, e.g. "Start" gives "in_Start". Names that are neither give
            // the empty string.
            var result = base.GenerateLocalVarString(varName);
            if (result == string.Empty && IVars.ContainsKey(varName))
            {
                result = "in_" + varName;
            }
            return result;
        }
        /// <summary>
        /// 获取输出事件变量
        /// </summary>
        /// <returns></returns>
        public string GetOutActionString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (var var in OVars)
            {
                var value = var.Value;
                // Each output, in/out variables included, gets a public delegate field named "dgt"
                // + DeclareName. Its argument type is chosen by comparing Type with the full .NET
                // names System.Boolean, System.Double and System.String; any other type, e.g.
                // System.Int32, gets Action<object>.
                var actionName = "dgt" + value.DeclareName;
                if (value.Type.Equals(typeof(bool).FullName))
                {
                    sb.AppendLine(string.Format("public Action<bool> {0};", actionName));
                }
                else if (value.Type.Equals(typeof(double).FullName))
                {
                    sb.AppendLine(string.Format("public Action<double> {0};", actionName));
                }
                else if (value.Type.Equals(typeof(string).FullName))
                {
                    sb.AppendLine(string.Format("public Action<string> {0};", actionName));
                }
                else 
                {
                    sb.AppendLine(string.Format("public Action<object> {0};", actionName));
                }
            }
            return sb.ToString();
        }

        public string GetIVarsString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (var var in IVars)
            {
                var value = var.Value;
                // Generated inputs are write-only: a private backing field plus a setter-only
                // property; for in/out variables the property is also readable.
                sb.AppendLine(string.Format("private {0} {1};", value.Type, value.DeclareName));
                sb.AppendLine(string.Format("public {0} {1}", value.Type, value.Name));
                sb.AppendLine("{");
                // Only in/out variables get a getter; a plain input property stays set-only.
                if (OVars.ContainsKey(var.Key))
                {
                    sb.AppendLine(string.Format("get {{ return {0}; }}", value.DeclareName));
                }
                sb.AppendLine(string.Format("set {{ {0} = value; }}", value.DeclareName));
                sb.AppendLine("}");
            }
            return sb.ToString();
        }

        public string GetOVarsString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (var var in OVars)
            {
                var value = var.Value;
                // For outputs the public field holds the value, and the private property with
                // DeclareName wraps it; in/out variables use the public input property instead.
                if (!IVars.ContainsKey(var.Key))
                {
                    sb.AppendLine(string.Format("public {0} {1};", value.Type, value.Name));
                }
                // The private DeclareName property reads and writes the public Name member,
                // whether that is the field emitted here or the input property of an in/out
                // variable.
                sb.AppendLine(string.Format("private {0} {1}", value.Type, value.DeclareName));
                sb.AppendLine("{");
                sb.AppendLine(string.Format("get {{ return {0}; }}", value.Name));
                sb.AppendLine(" set {");
                sb.AppendLine(string.Format("{0} = value;", value.Name));
                sb.AppendLine(" }");
                sb.AppendLine("}");
            }
            return sb.ToString();
        }

        public string GetConstructString(NetworkLevel level)
        {
            StringBuilder sb = new StringBuilder();
            // The constructor name joins ClassName and the level with an underscore, e.g. class
            // "Motor" and level L give "public Motor_L(string FBInfo, string name = \"Motor_L\")",
            // so it must match the class name the caller emits for the same level.
            sb.AppendLine(string.Format("public {0}_{1}(string FBInfo, string name = \"{0}_{1}\")", ClassName, level.ToString()));
            sb.AppendLine("     :base(FBInfo)");
            sb.AppendLine("{");
            sb.AppendLine(string.Format("this.{0} = new Pou(\"{1}\", \"FunctionBlock\");", DebuggingName, PouName));
            // The doubled braces survive this string.Format as "{0}", so the generated line
            // formats FBInfo at run time into "Debugging_" + FBInfo.
            sb.AppendLine(string.Format("PLC.AddObj(string.Format(\"Debugging_{{0}}\", FBInfo), this.{0});", DebuggingName));
            foreach (var item in IVars)
            {
                var v = item.Value;
                // Each input starts from its LocalVar.Value, and this happens before
                // Initialization(FBInfo) is emitted, so the initialisation code already sees these
                // values.
                sb.AppendLine(string.Format("{0} = {1};", v.DeclareName, v.Value));
            }
            sb.AppendLine("Initialization(FBInfo);");
            sb.AppendLine("}");
            return sb.ToString();
        }

        public string GetENString()
        {
            StringBuilder sb = new StringBuilder();
            // EN is set-only, and the generated setter never reads the assigned value: any
            // assignment runs every network once, in the order Networks enumerates them.
            sb.AppendLine("public bool EN");
            sb.AppendLine("{");
            sb.AppendLine("  set");
            sb.AppendLine("  {");
            // The choice between Func and DebuggingFunc is made in the generated code on each
            // assignment, based on PlcExecuter.IsDebugging at run time and not at generation time.
            sb.AppendLine("     if (!this.PlcExecuter.IsDebugging)");
            sb.AppendLine("     {");
            foreach (var nwk in Networks)
            {
                sb.AppendLine(nwk.Value.Func + "();");
            }
            sb.AppendLine("     }");
            sb.AppendLine("     else");
            sb.AppendLine("     {");
            foreach (var nwk in Networks)
            {
                sb.AppendLine(nwk.Value.DebuggingFunc + "();");
            }
            sb.AppendLine("     }");
            sb.AppendLine("  }");
            sb.AppendLine("}");
            return sb.ToString();
        }
    }
}
