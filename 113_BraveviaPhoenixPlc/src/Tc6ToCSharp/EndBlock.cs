/*
 * Replaces a ladder block with one element that emits C# statements calling that block's instance.
 * The constructor splits the block's inputs into variable parameters and power flows, and its
 * outputs into parameter variables and power outputs. GenerateCode first generates every power
 * input so that its b<ID> variable exists. It then writes parameter assignments, power assignments
 * and output copies, guarded by the first power input unless the instance resets explicitly, and
 * finally declares b<ID> for the element that follows. Each generated statement is appended to
 * lines and debuginglines, with one id appended to lineId and debuginglineId, so every list pair
 * stays index-aligned. The IsCodeGenerated and IsDebuggingCodeGenerated flags turn repeated calls
 * into no-ops when the graph reaches this element by several paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    /// <summary>
    /// Sealed element that stands in for a Block after its inputs and outputs have been sorted into
    /// power and parameter groups.
    /// </summary>
    public sealed class EndBlock : Element
    {
        /// <summary>
        /// Static counter shared by every EndBlock, and each constructor call takes the next value.
        /// The synthetic element classes each start at their own base: Or at 200000000, Forward at
        /// 300000000, this class at 400000000 and EndCoil at 500000000.
        /// </summary>
        private static ulong NewID = 400000000;//400000000;
        /// <summary>
        /// Set by GenerateCode from Current.GetBlockInstance and read for the rest of that call.
        /// </summary>
        private LocalVar instance;

        /// <summary>
        /// Stands for the block and the inputs folded into it: variables wired to its inputs are parameters, other
        /// inputs are power flows; its power outputs (a coil or contact after it) now come from this element.
        /// </summary>
        public EndBlock(Ladder ladder, Element block)
            : base(ladder, NewID++, block.Y)
        {
            // The cast throws InvalidCastException when the given element is not a Block.
            Current = (Block)block;
            InputPower = new Dictionary<Element, string>();
            InputParameter = new List<Element>();
            // Each entry's key is the element wired to an input, and its value is the block member
            // that the power flow is assigned to later in GenerateCode.
            foreach (var kv in Current.Input)
            {
                // InOutVariable inputs count as parameters, not power.
                if (kv.Key is InVariable || kv.Key is InOutVariable)
                    InputParameter.Add(kv.Key);
                else
                    InputPower.Add(kv.Key, kv.Value);
            }
            OutputParameter = Current.PointOuts.Where(e => e is OutVariable || e is InOutVariable).ToList();
            // Anything among PointOuts that is not an OutVariable or InOutVariable counts as a
            // power output.
            var powerOuts = Current.PointOuts.Except(OutputParameter).ToList();
            IsExistOutputPower = powerOuts.Count > 0;
            // No point-ins are wired, because the inputs are reached through InputPower and
            // InputParameter during generation.
            Wire(new Element[0], powerOuts);
        }

        public Block Current { get; set; }
        public bool IsExistOutputPower { get; set; }
        public Dictionary<Element, string> InputPower { get; set; }
        public List<Element> InputParameter { get; set; }
        public List<Element> OutputParameter { get; set; }

        public override void GenerateCode(List<string> lines, List<ulong> lineId, List<string> debuginglines, List<ulong> debuginglineId, NetworkLevel level)
        {
            if (IsCodeGenerated)
                return;
            IsCodeGenerated = true;
            // Power inputs are generated before any use of their b<ID> variables below.
            foreach (KeyValuePair<Element, string> kv in InputPower)
                kv.Key.GenerateCode(lines, lineId, debuginglines, debuginglineId, level);
            // A type name containing '.' takes a short path: one line assigning Module_<TypeName>
            // from the first power input, after which the method returns. That path skips the
            // instance statements and the GenerateDebuggingCode call at the end.
            if (InputPower.Count > 0 && Current.TypeName.IndexOf('.') > -1)
            {
                lines.Add(string.Format(@"Module_{0} = b{1};", Current.TypeName, InputPower.First().Key.ID));
                lineId.Add(Current.ID);
                debuginglines.Add(string.Format(@"Module_{0} = b{1};", Current.TypeName, InputPower.First().Key.ID));
                debuginglineId.Add(Current.ID);
                return;
            }
            // The instance depends on the network level passed in.
            instance = Current.GetBlockInstance(level);
            // Without ExplicitReset, all parameter writes and output reads sit inside if(b<first
            // power input>). With ExplicitReset they run on every scan. This branch needs at least
            // one power input, because First() throws on an empty dictionary.
            if (instance.ExplicitReset == false)
            {
                lines.Add(string.Format("if(b{0})", InputPower.First().Key.ID));
                lineId.Add(InputPower.First().Key.ID);
                debuginglines.Add(string.Format("if(b{0})", InputPower.First().Key.ID));
                debuginglineId.Add(InputPower.First().Key.ID);
                lines.Add("{");
                lineId.Add(Current.ID);
                debuginglines.Add("{");
                debuginglineId.Add(Current.ID);
            }
            // Only InVariable parameters are written in this loop; InOutVariable parameters are
            // written by the OutputParameter loop below.
            foreach (Element inputParameter in InputParameter)
            {
                if (inputParameter is InVariable)
                {
                    InVariable inParam = inputParameter as InVariable;
                    string variateCallName = inParam.Variate.CallName;
                    // A call name containing '+' is built as a concatenation. For example, "a+b"
                    // emits sb.Clear(); sb.Append(a); sb.Append(b); and then <instance>.<param> =
                    // sb.ToString(); which relies on an sb StringBuilder in the generated code.
                    if (variateCallName.Contains('+'))
                    {
                        string[] str = variateCallName.Split('+');
                        lines.Add(string.Format("sb.Clear();"));
                        lineId.Add(Current.ID);
                        debuginglines.Add(string.Format("sb.Clear();"));
                        debuginglineId.Add(Current.ID);
                        foreach (string s in str)
                        {
                            lines.Add(string.Format("sb.Append({0});", s));
                            lineId.Add(Current.ID);
                            debuginglines.Add(string.Format("sb.Append({0});", s));
                            debuginglineId.Add(Current.ID);
                        }
                        lines.Add(string.Format("{0}.{1} = sb.ToString();", instance.DeclareName, inParam.FormalParameter));
                        lineId.Add(Current.ID);
                        debuginglines.Add(string.Format("{0}.{1} = sb.ToString();", instance.DeclareName, inParam.FormalParameter));
                        debuginglineId.Add(Current.ID);
                    }
                    else
                    {
                        string variateCallString = inParam.Variate.CallName;
                        // An expression containing "${" is emitted as string.Format(<call name>,
                        // <placeholder string>) instead of the bare call name.
                        if (inputParameter.Expression.Contains("${"))
                            variateCallString = string.Format("string.Format({0}, {1});", inParam.Variate.CallName, inParam.Variate.PlaceHoldString);
                        lines.Add(string.Format("{0}.{1} = {2};", instance.DeclareName, inParam.FormalParameter, variateCallString));
                        lineId.Add(Current.ID);
                        debuginglines.Add(string.Format("{0}.{1} = {2};", instance.DeclareName, inParam.FormalParameter, variateCallString));
                        debuginglineId.Add(Current.ID);
                    }
                }
            }
            // InOutVariables are copied into the instance before the call, tagged with their own
            // id.
            foreach (Element outputParameter in OutputParameter)
            {
                InOutVariable inoutOutParam = outputParameter as InOutVariable;
                if (inoutOutParam != null)
                {
                    lines.Add(string.Format("{0}.{1} = {2};", instance.DeclareName, inoutOutParam.FormalParameter, inoutOutParam.Variate.CallName));
                    lineId.Add(inoutOutParam.ID);
                    debuginglines.Add(string.Format("{0}.{1} = {2};", instance.DeclareName, inoutOutParam.FormalParameter, inoutOutParam.Variate.CallName));
                    debuginglineId.Add(inoutOutParam.ID);
                }
            }
            // Each power flow is assigned to the member named by its dictionary value. For
            // example, an input with ID 7 and value IN emits <instance>.IN = b7;.
            foreach (KeyValuePair<Element, string> kv in InputPower)
            {
                lines.Add(string.Format("{0}.{1} = b{2};", instance.DeclareName, kv.Value, kv.Key.ID));
                lineId.Add(kv.Key.ID);
                debuginglines.Add(string.Format("{0}.{1} = b{2};", instance.DeclareName, kv.Value, kv.Key.ID));
                debuginglineId.Add(kv.Key.ID);
            }
            // For function-block instances, every connected output variable is read back from the
            // instance member it is linked to.
            if (instance is FunctionBlockVar)
            {
                var fbInstance = instance as FunctionBlockVar;
                foreach (FunctionBlockOVar ovar in fbInstance.ListOVar)
                {
                    // Each connected output line is tagged with the block's id so lineId keeps
                    // matching lines index for index.
                    lines.Add(string.Format("{0} = {1}.{2};", ovar.ConnectVar, instance.DeclareName, ovar.FunctionBlockOVarName));
                    lineId.Add(Current.ID);
                    debuginglines.Add(string.Format("{0} = {1}.{2};", ovar.ConnectVar, instance.DeclareName, ovar.FunctionBlockOVarName));
                    debuginglineId.Add(Current.ID);
                }
            }
            // Output parameters are copied back here only when the type is not in the program's
            // FBs table; for those types, outputs come through ListOVar above.
            if (!Program.curProgram.FBs.ContainsKey(Current.TypeName))
            {
                foreach (Element outputParameter in OutputParameter)
                {
                    lines.Add(string.Format("{0} = {1}.{2};", outputParameter.Variate.CallName, instance.DeclareName, outputParameter.FormalParameter));
                    lineId.Add(outputParameter.ID);
                    debuginglines.Add(string.Format("{0} = {1}.{2};", outputParameter.Variate.CallName, instance.DeclareName, outputParameter.FormalParameter));
                    debuginglineId.Add(outputParameter.ID);
                }
            }

            // Closes the brace opened for the non-ExplicitReset case.
            if (instance.ExplicitReset == false)
            {
                lines.Add("}");
                lineId.Add(Current.ID);
                debuginglines.Add("}");
                debuginglineId.Add(Current.ID);
            }
            // The element after the block takes the output its connection names, e.g. a coil after a TON takes Q.
            var powerOut = PointOuts.FirstOrDefault(e => !(e is Block) && !string.IsNullOrEmpty(e.FormalParameter));
            // b<ID> is declared only when the block has power outputs and one of them names a
            // formal parameter; otherwise no b<ID> line is emitted.
            if (IsExistOutputPower && powerOut != null)
            {
                lines.Add(string.Format("bool b{0} = {1}.{2};", ID, instance.DeclareName, powerOut.FormalParameter));
                lineId.Add(Current.ID);
                debuginglines.Add(string.Format("bool b{0} = {1}.{2};", ID, instance.DeclareName, powerOut.FormalParameter));
                debuginglineId.Add(Current.ID);
            }
            // The debugging statements follow the code they mirror in debuginglines.
            GenerateDebuggingCode(debuginglines, debuginglineId);
        }

        /// <summary>
        /// Recurses into the power inputs, sets the block's displayed state from the first power
        /// input, and reports each power input to its pin by position. For InVariable parameters
        /// and OutVariable outputs it stores a DebugInit string instead of adding a line. Here
        /// lineId is the debugging id list.
        /// </summary>
        internal override void GenerateDebuggingCode(List<string> debuginglines, List<ulong> lineId)
        {
            if (IsDebuggingCodeGenerated)
                return;
            IsDebuggingCodeGenerated = true;
            foreach (KeyValuePair<Element, string> kv in InputPower)
                kv.Key.GenerateDebuggingCode(debuginglines, lineId);
            // The guard lets a block without power inputs skip SetState, which avoids First()
            // throwing on an empty dictionary.
            if (InputPower.Count > 0)
            {
                debuginglines.Add(string.Format("{0}.SetState(b{1});", Current.DebuggingName, InputPower.First().Key.ID));
                lineId.Add(Current.ID);
            }

            foreach (Element element in InputParameter)
            {
                InVariable inelement = element as InVariable;
                if (inelement != null)
                {
                    // The variable func is stored as DebugInit, which Ladder emits at init time
                    // rather than per scan, so no id goes to lineId.
                    inelement.DebugInit = string.Format("{0}.SetVariableFunc(() => ({1}).ToString());", inelement.DebuggingName, inelement.Variate.CallName);
                }
            }

            // Pins are numbered in the dictionary's enumeration order. For example, inputs with
            // IDs 5 and 9 emit SetPointIn(b5,0) and SetPointIn(b9,1).
            int i = 0;
            foreach (KeyValuePair<Element, string> kv in InputPower)
            {
                debuginglines.Add(string.Format("{0}.SetPointIn(b{1},{2});", Current.DebuggingName, kv.Key.ID, i));
                lineId.Add(kv.Key.ID);
                i++;
            }

            // InOutVariables among the outputs get no DebugInit here; only OutVariables do.
            foreach (Element element in OutputParameter)
            {
                OutVariable outelement = element as OutVariable;
                if (outelement != null)
                {
                    outelement.DebugInit = string.Format("{0}.SetVariableFunc(() => ({1}).ToString());", outelement.DebuggingName, outelement.Variate.CallName);
                }
            }
        }
    }
}
