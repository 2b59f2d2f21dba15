/*
 * Models a function or function-block box in a ladder network. FillPointIn links the box to the
 * elements wired into its input variables, recording each source with its formal parameter. It
 * also calls each source's FillPointOut so the outputs are linked back. GetBlockInstance later
 * uses those links to declare the local that backs the box in the owning Pou: a user function
 * block from Program.curProgram.FBs, a shared timer or counter, a PLS object, a typed arithmetic
 * or move instruction, or any other instruction class. The id-based constructor holds debugging
 * state in State and PointIn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Serialization;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    public sealed class Block : Element
    {
        /// <summary>
        /// 输入
        /// </summary>
        [XmlIgnore]
        public Dictionary<Element, string> Input { get; set; }

        /// <summary>
        /// 输出
        /// </summary>
        [XmlIgnore]
        public Dictionary<Element, string> Output { get; set; }

        /// <summary>
        /// 输入数量
        /// </summary>
        [XmlIgnore]
        public int InputCount { get; set; }

        /// <summary>
        /// State and PointIn hold the values pushed by SetState and SetPointIn during debugging;
        /// PointIn has one slot per pin, sized by the id-based constructor.
        /// </summary>
        public bool State;

        [XmlElement("PointIn")]
        public bool[] PointIn;

        [XmlIgnore]
        public string TypeName { get; set; }

        [XmlIgnore]
        public string InstanceName { get; set; }

        public Block(Ladder ladder, bodyFBDBlock block, NetworkLevel level)
            : base(ladder, block)
        {
            TypeName = block.typeName;
            InstanceName = block.instanceName;
            Input = new Dictionary<Element, string>(10);
            Output = new Dictionary<Element, string>(10);
            // The debugging name nests under the body's name, e.g. Body_2_Block_15 for block 15 in
            // a body named Body_2.
            this.DebuggingName = string.Format("{0}_Block_{1}", this.OwnerLadder.OwnerBody.DebuggingName, this.ID);
        }
        public override void FillPointIn(List<Element> list)
        {
            // Only blocks built from a bodyFBDBlock have wiring to read; any other block is left
            // unlinked.
            var block = this.Obj as bodyFBDBlock;
            if (block == null) return;
            if (block.inputVariables != null)
            {
                foreach (var variable in block.inputVariables)
                {
                    if (variable != null && variable.connectionPointIn != null && variable.connectionPointIn.Items != null)
                    {
                        var iCount = true;
                        foreach (var item in variable.connectionPointIn.Items)
                        {
                            var conn = item as connection;
                            if (conn != null)
                            {
                                // First throws InvalidOperationException when no element in list
                                // has the connection's refLocalId as its ID.
                                var pin = list.First(e => e.ID == conn.refLocalId);
                                // Only the last connection of a variable decides whether it
                                // counts: a source that is an InVariable or InOutVariable adds
                                // nothing to InputCount.
                                iCount = pin is Tc6ToCSharp.InVariable || pin is Tc6ToCSharp.InOutVariable;
                                // A source that is already linked is skipped, so Input.Add never
                                // gets a duplicate key from this path. FormalParameter ends up
                                // holding the parameter of the last input linked.
                                if (pin != null && !this.PointIns.Contains(pin))
                                {
                                    PointIns.Add(pin);                                    
                                    FormalParameter = variable.formalParameter;
                                    Input.Add(pin, variable.formalParameter);
                                    pin.FillPointOut(this);
                                }
                            }
                        }
                        // InputCount therefore counts input variables fed by elements other than
                        // InVariable or InOutVariable; a variable with no connection items counts
                        // zero.
                        InputCount += iCount ? 0 : 1;
                    }
                }
            }
        }

        /// <summary>
        /// The PointOuts check keeps Output.Add from throwing on a repeated element. The element's
        /// own FormalParameter is stored as the output name.
        /// </summary>
        public override void FillPointOut(Element element)
        {
            if (this.PointOuts.Contains(element))
                return;
            this.PointOuts.Add(element);
            this.Output.Add(element, element.FormalParameter);
        }

        public LocalVar GetBlockInstance(NetworkLevel level)
        {
            string instanceName = "", declareType = "", initialization = "";
            // A type name that maps to a user function block in the current program takes this
            // path and returns before the switch is reached.
            var FBName = PLC.GetPouClassName(Program.FileName, (TypeName), true);
            FunctionBlock declareFB = null;
            if (Program.curProgram.FBs.TryGetValue(FBName, out declareFB))
            {
                TypeName = declareType = FBName;

                instanceName = this.LocalName;

                // The instance path is emitted as a C# expression. With an empty FBInfo it is
                // FB#<instance>#<type>; otherwise that text is appended to FBInfo after a dot,
                // which gives nested function blocks dotted paths.
                var localInstance = string.Format("FB#{0}#{1}", instanceName, declareType);
                var instancePath = string.Format("(string.IsNullOrEmpty(FBInfo) ?\"{0}\" : FBInfo + \".{0}\")", localInstance);

                var lvar = OwnerLadder.OwnerBody.OwnerPou.AddLocalFunctionBlockVar(instanceName, declareType, instancePath, OwnerLadder.OwnerBody, declareFB);
                var fb = OwnerLadder.OwnerBody.OwnerPou as FunctionBlock;
                if(fb != null)
                {
                    // If the called block already lists this block in FBVars, the two reference
                    // each other and an exception is thrown. Otherwise the call is recorded, so
                    // the reverse direction is caught later.
                    if (declareFB.FBVars.Contains(fb.PouName))
                    {
                        throw new Exception(string.Format("{0}中FunctionBlock: {1}与FunctionBlock: {2}存在相互引用", Program.FileName, fb.PouName, declareFB.PouName));
                    }
                    else
                    {
                        fb.FBVars.Add(declareFB.PouName);
                    }
                }
                // Each output wired straight to an OutVariable becomes a FunctionBlockOVar, which
                // ties the formal parameter to that variable's call name and type.
                foreach (var pout in Output)
                {
                    var vout = pout.Key as OutVariable;
                    if (vout != null)
                    {
                        var ovar = new FunctionBlockOVar(vout.FormalParameter, lvar.DeclareName, vout.Variate.CallName, vout.Variate.Type);
                        lvar.ListOVar.Add(ovar);
                    }
                }
                return lvar;
            }
            switch (TypeName)
            {
                case "TON":
                case "TOF":
                    {
                        // Timer and counter locals are named by the editor's instanceName and
                        // shared by blocks with the same name and type. If the name is already a
                        // LocalVars key but the lookup by name and type found nothing, it is
                        // reported as already defined.
                        var lvar = (this.OwnerLadder.OwnerBody.OwnerPou.GetLocalVarByName(this.InstanceName, this.TypeName));
                        if (lvar == null)
                        {
                            lvar = new LocalVar(this.InstanceName, this.TypeName, "");
                            if (this.OwnerLadder.OwnerBody.OwnerPou.LocalVars.ContainsKey(this.InstanceName))
                            {
                                throw new ElementException(this.OwnerLadder.OwnerBody, string.Format("指令{0}名已定义", (TypeName)), this.ID, CompileFlag.Error);
                            }
                            this.OwnerLadder.OwnerBody.OwnerPou.LocalVars.Add(this.InstanceName, lvar);
                        }
                        lvar.Type = this.TypeName;
                        lvar.Value = string.Format("new {0}()", this.TypeName);
                        lvar.ExplicitReset = true;
                        return lvar;
                    }
                case "TONR_MR":
                case "TONR":
                    {
                        var lvar = (this.OwnerLadder.OwnerBody.OwnerPou.GetLocalVarByName(this.InstanceName, this.TypeName));
                        if (lvar == null)
                        {
                            lvar = new LocalVar(this.InstanceName, this.TypeName, "");
                            if (this.OwnerLadder.OwnerBody.OwnerPou.LocalVars.ContainsKey(this.InstanceName))
                            {
                                throw new ElementException(this.OwnerLadder.OwnerBody, string.Format("指令{0}名已定义", (TypeName)), this.ID, CompileFlag.Error);
                            }
                            this.OwnerLadder.OwnerBody.OwnerPou.LocalVars.Add(this.InstanceName, lvar);
                        }
                        // TONR and TONR_MR also get a constructor argument: FBInfo followed by
                        // namespace.Class.local_<instance>. For example, instance T1 in class Main
                        // of namespace Ns gives FBInfo + "Ns.Main.local_T1".
                        var ns = string.Format("{0}.{1}.{2}", Program.NamespaceName, this.OwnerLadder.OwnerBody.OwnerPou.ClassName, "local_" + this.InstanceName);
                        lvar.Type = this.TypeName;
                        lvar.Value = string.Format("new {0}(FBInfo + \"{1}\")", this.TypeName, ns);
                        lvar.ExplicitReset = true;
                        return lvar;
                    }
                case "CTU":
                case "CTD":
                case "CTUD":
                    {
                        var lvar = this.OwnerLadder.OwnerBody.OwnerPou.GetLocalVarByName(this.InstanceName, this.TypeName);
                        if (lvar == null)
                        {
                            lvar = new LocalVar(this.InstanceName, this.TypeName, "");
                            if (this.OwnerLadder.OwnerBody.OwnerPou.LocalVars.ContainsKey(this.InstanceName))
                            {
                                throw new ElementException(this.OwnerLadder.OwnerBody, string.Format("指令{0}名已定义", (TypeName)), this.ID, CompileFlag.Error);
                            }
                            this.OwnerLadder.OwnerBody.OwnerPou.LocalVars.Add(this.InstanceName, lvar);
                        }
                        lvar.Type = this.TypeName;
                        lvar.Value = string.Format("new {0}()", this.TypeName);
                        lvar.ExplicitReset = true;
                        return lvar;
                    }
                case "PLS":
                    {
                        initialization = TypeName;
                        declareType = string.Format("new {0}()", initialization);
                        // PLS gets its own local per block, named from the body's Func, the type
                        // and the ID, e.g. Function_1_PLS_20.
                        instanceName = string.Format("{0}_{1}_{2}", this.OwnerLadder.OwnerBody.Func, this.TypeName, this.ID);
                        var lvar = this.OwnerLadder.OwnerBody.OwnerPou.AddLocalVar(instanceName, initialization, declareType);
                        lvar.ExplicitReset = true;
                        return lvar;
                    }
                case "MOV":
                case "ADD":
                case "SUB":
                case "MUL":
                case "DIV":
                case "ABS":
                case "TRUNCATE":
                case "ROUND":
                case "TO":
                case "B_INV":
                case "B_AND":
                case "B_OR":
                case "B_XOR":
                    // The output variable gives the instruction's type; an output wired only to
                    // another block has no path here, so it is reported at this block.
                    var pout = this.PointOuts.Find(e => e is Tc6ToCSharp.OutVariable || e is Tc6ToCSharp.InOutVariable);
                    if (pout == null)
                        throw new ElementException(this.OwnerLadder.OwnerBody, "功能块连接异常", this.ID, CompileFlag.Error);
                    // A primitive output type picks a suffixed class, e.g. ADD wired to a
                    // System.Int32 output becomes ADD_Int32. Any other type becomes a generic,
                    // e.g. MOV<MyStruct>.
                    if (Define.BoolTypes.Contains(pout.Variate.Type) || Define.StringTypes.Contains(pout.Variate.Type) || Define.NumberTypes.Contains(pout.Variate.Type))
                    {
                        initialization = string.Format("{0}_{1}", this.TypeName, pout.Variate.Type.Replace("System.", ""));
                    }
                    else
                    {
                        initialization = string.Format("{0}<{1}>", this.TypeName, pout.Variate.Type);
                    }
                    declareType = string.Format("new {0}()", initialization);
                    break;
                default:
                    // Instructions registered in Compiler.Instructions are qualified with their
                    // namespace; any other name is used as written.
                    initialization = Compiler.Instructions.ContainsKey(this.TypeName) ? string.Format("{0}.{1}", Compiler.Instructions[this.TypeName].Namespace, this.TypeName) : TypeName;
                    declareType = string.Format("new {0}()", initialization);
                    break;
            }
            // Typed and other instructions each get a distinct local per block, e.g.
            // Function_0_ADD_15.
            instanceName = string.Format("{0}_{1}_{2}", this.OwnerLadder.OwnerBody.Func, this.TypeName, this.ID);
            return this.OwnerLadder.OwnerBody.OwnerPou.AddLocalVar(instanceName, initialization, declareType);
        }
        internal string LocalName
        {
            // Unique per block within a program: the Pou name, the body's Func and the block ID,
            // e.g. Main_Function_2_15.
            get { return string.Format("{0}_{1}_{2}", this.OwnerLadder.OwnerBody.OwnerPou.PouName, this.OwnerLadder.OwnerBody.Func, this.ID); }
        }
        public Block()
        { 
        }
        /// <summary>
        /// Used for debugging instances. pinCount sizes PointIn, so SetPointIn with an index at or
        /// beyond it throws IndexOutOfRangeException.
        /// </summary>
        public Block(ulong id, int pinCount = 1)
            : base(id, "")
        {
            PointIn = new bool[pinCount];
        }

        public override void SetState(bool value)
        {
            this.State = value;
        }

        public override void SetPointIn(bool value, int index = 0)
        {
            this.PointIn[index] = value;
        }
    }
}
