/*
 * Converts one module POU into generated C# pieces. GenerateModuleCode must run first. It
 * registers the POU's local variables, skipping those typed as known function blocks, then turns
 * each named LD body into a Network or SubRoutine through the Pou generation methods, which route
 * back through the AddBody override here. The remaining methods and properties only read the
 * resulting Networks, Subs and LocalVars to emit constructor text, subroutine event registration,
 * function-block Initiate calls and per-level call lists for normal and debugging network
 * functions.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    public class Module : Pou
    {
        public Module(projectTypesPou pou)
            : base(pou)
        {
            // Class names come from the program file name and POU name with a false flag, whereas
            // function-block class names are looked up further down with true.
            ClassName = PLC.GetPouClassName(Program.FileName, PouName, false);
            DebuggingName = PLC.GetDebugPouClassName(Program.FileName, PouName, false);
            Subs = new System.Collections.Generic.Dictionary<string, SubRoutine>(32);
        }
        public Dictionary<string, SubRoutine> Subs { get; set; }

        /// <summary>
        /// Subroutines go into Subs keyed by body name; the first one with a given name is kept and
        /// later duplicates are dropped silently. Every other body goes to the base Networks table.
        /// </summary>
        protected override void AddBody(Body body)
        {
            if (body is SubRoutine)
            {
                if (!Subs.ContainsKey(body.BodyName))
                {
                    Subs.Add(body.BodyName, body as SubRoutine);
                }
            }
            else
            {
                base.AddBody(body);
            }
        }

        public void GenerateModuleCode()
        {
            // Collects timer instance names across all LD networks of this module, so reusing a
            // name in two networks is caught too. For example, a TON named T1 in one network and a
            // TOF named T1 in another makes the second throw.
            System.Collections.Generic.List<string> tonId = new List<string>();
            try
            {
                projectTypesPou pou = this.OriginalPou;
                //module local vars
                if (pou.@interface != null && pou.@interface.Items != null)
                {
                    foreach (varList varSection in pou.@interface.Items)
                    {
                        if (varSection is projectTypesPouInterfaceLocalVars)
                        {
                            if (varSection == null || varSection.variable == null) continue;
                            foreach (varListPlainVariable var in varSection.variable)
                            {
                                try
                                {
                                    // A local whose derived type name maps to a class already in
                                    // the current program's FBs table is not added as a plain
                                    // local here.
                                    if (var.type.Item is dataTypeDerived && Program.curProgram.FBs.ContainsKey(PLC.GetPouClassName(Program.FileName, (var.type.Item as dataTypeDerived).name, true)))
                                    {
                                        continue;
                                    }
                                    // AddLocalVar throws VariableException when the name is
                                    // already present, which aborts the whole generation.
                                    AddLocalVar(PouName, var);
                                }
                                catch
                                {
                                    throw;
                                }
                            }
                        }
                    }
                }

                if (pou.body != null)
                {
                    foreach (body body in pou.body)
                    {
                        // Bodies without a worksheet name, and bodies that are not LD, are skipped
                        // without error.
                        if (body != null && !string.IsNullOrEmpty(body.WorksheetName))
                        {
                            if (body.ItemElementName == ItemChoiceType.LD)
                            {
                                if (body.Item == null) continue;
                                // GetBodyType decides between Network and Subroutine; any other
                                // result throws UnkownException.
                                string type = CompilerHelper.GetBodyType(body);
                                switch (type)
                                {
                                    case "Network":
                                        bodyLD ld = body.Item as bodyLD;
                                        if (ld == null || ld.Items == null) break;
                                        foreach (object item in ld.Items)
                                        {
                                            bodyFBDBlock block = item as bodyFBDBlock;
                                            if (block != null)
                                            {
                                                if (block.typeName.Equals("TON")
                                                    || block.typeName.Equals("TONR")
                                                    || block.typeName.Equals("TONR_MR")
                                                    || block.typeName.Equals("TOF"))
                                                {
                                                    // TON, TONR, TONR_MR and TOF each count as a timer
                                                    // for the duplicate-name check.
                                                    if (!tonId.Contains(block.instanceName))
                                                        tonId.Add(block.instanceName);
                                                    else
                                                        throw new UnkownException(string.Format("plc文件:{0}, module:{1}，Network:{2}处，定时器元件ID重名:{3}",
                                                                                                 Program.FileName,
                                                                                                 pou.name,
                                                                                                 body.WorksheetName,
                                                                                                 block.instanceName), CompileFlag.Error);
                                                }
                                            }
                                            // Every item, whether a timer block or not, is passed
                                            // to ParseSymbol before the network code is generated.
                                            CompilerHelper.ParseSymbol(item);
                                        }
                                        GenerateNetworkCode(body);
                                        break;
                                    case "Subroutine":
                                        GenerateSubroutineCode(body);
                                        break;
                                    default:
                                        throw new UnkownException(string.Format("梯形图不支持类型{0}", type), CompileFlag.Error);
                                }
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
        /// <summary>
        /// True when there are no networks or when all of them share the first network's Level; for
        /// example, levels Normal, Normal, Idle give false.
        /// </summary>
        internal bool IsConsistentlevel
        {
            get
            {
                if (Networks.Count == 0)
                {
                    return true;
                }
                Network n = Networks.Values.First();
                foreach (Network network in Networks.Values)
                {
                    if (n.Level != network.Level)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        /// <summary>
        /// Emits one AddDynEvent call per event entry of every subroutine, inserting key, value and
        /// the subroutine's Func unquoted. An entry with key E1 and value X in a subroutine whose
        /// Func is S1 yields base.AddDynEvent(E1,X,S1);.
        /// </summary>
        public string GetSubsInit()
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            foreach (KeyValuePair<string, SubRoutine> i in Subs)
            {
                SubRoutine r = i.Value;
                foreach (KeyValuePair<string, string> kv in r.Events)
                {
                    s.AppendLine(string.Format("base.AddDynEvent({0},{1},{2});", kv.Key, kv.Value, r.Func));
                }
            }
            return s.ToString();
        }
        /// <summary>
        /// Builds the generated class constructor. Placeholder 0 is the class name, 1 the debugging
        /// name, 2 the POU name, and 3 the class name again as the default name argument; doubled
        /// braces come out of string.Format as single braces. The emitted constructor sets
        /// instance, creates the debugging Pou, registers it with PLC.AddObj and then calls
        /// Initialization.
        /// </summary>
        public string GetConstructString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            string s = @"public {0}(string name = ""{3}"")
                :base(name)
            {{
                instance = this;
                this.{1} = new Pou(""{2}"");
                PLC.AddObj(""{1}"", this.{1});
                Initialization();
            }}";
            sb.AppendLine(string.Format(s, this.ClassName, this.DebuggingName, this.PouName, this.ClassName
                ));
            return sb.ToString();
        }

        /// <summary>
        /// Only FunctionBlockVar locals get an Initiate call, in LocalVars enumeration order.
        /// </summary>
        public string GetInitiateFunctionBlocksString()
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            //module local functionblocks
            foreach (var i in LocalVars)
            {
                LocalVar var = i.Value;
                if (var is FunctionBlockVar)
                {
                    s.AppendLine(string.Format("{0}.Initiate();", var.DeclareName));
                }
            }
            return s.ToString();
        }

        //network functions
        public string CriticalFunctionLines
        {
            // Emits one call line per Critical network function, in Networks enumeration order.
            // The Normal and Idle properties below differ only in the level they select.
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (var i in Networks)
                {
                    if (i.Value.Level == NetworkLevel.Critical)
                    {
                        sb.AppendLine(string.Format("{0}();", i.Value.Func));
                    }
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// Same scan as CriticalFunctionLines, selecting Normal networks.
        /// </summary>
        public string NormalFunctionLines
        {
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (var i in Networks)
                {
                    if (i.Value.Level == NetworkLevel.Normal)
                    {
                        sb.AppendLine(string.Format("{0}();", i.Value.Func));
                    }
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// Selects Idle networks only, and returns an empty string when there are none.
        /// </summary>
        public string IdleFunctionLines
        {
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (var i in Networks)
                {
                    if (i.Value.Level == NetworkLevel.Idle)
                    {
                        sb.AppendLine(string.Format("{0}();", i.Value.Func));
                    }
                }
                return sb.ToString();
            }
        }

        public string DebugOnCriticalFunctionLines
        {
            // These debugging variants call each network's DebuggingFunc instead of Func, with the
            // same level filters as the three properties above.
            get
            {
                System.Text.StringBuilder s = new System.Text.StringBuilder();
                foreach (var i in Networks)
                {
                    if (i.Value.Level == NetworkLevel.Critical)
                    {
                        s.AppendLine(string.Format("{0}();", i.Value.DebuggingFunc));
                    }
                }
                return s.ToString();
            }
        }
        public string DebugOnNormalFunctionLines
        {
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (var i in Networks)
                {

                    if (i.Value.Level == NetworkLevel.Normal)
                    {
                        sb.AppendLine(string.Format("{0}();", i.Value.DebuggingFunc));
                    }
                }
                return sb.ToString();
            }
        }
        public string DebugOnIdleFunctionLines
        {
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (var i in Networks)
                {
                    if (i.Value.Level == NetworkLevel.Idle)
                    {
                        sb.AppendLine(string.Format("{0}();", i.Value.DebuggingFunc));
                    }
                }
                return sb.ToString();
            }
        }
    }
}
