/*
 * Ladder return handling. RET is the parsed return element; EndReturn is a synthetic element
 * placed after the rung that feeds it. EndReturn stores the incoming boolean in a per-POU return
 * variable and records that variable against the POU's latest network. It then emits an early
 * return when the value is true, along with a matching debugging sequence.
 */
using System;
using System.Collections.Generic;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    public sealed class EndReturn : Element
    {
        public override void GenerateCode(List<string> lines,
            List<ulong> lineId,
            List<string> debuginglines,
            List<ulong> debuginglineId,
            NetworkLevel level)
        {
            // Guard so the lines are emitted only once when several paths reach this element.
            if (IsCodeGenerated)
                return;
            IsCodeGenerated = true;
            // The predecessor generates first so its b{ID} result variable is assigned before the
            // lines below read it.
            this.Previous.GenerateCode(lines, lineId, debuginglines, debuginglineId, level);
            // Example: body Func "Main" and RET.ID 12 give "Main_RET_12". With Previous.ID 7, this
            // emits "Main_RET_12 = b7;" and "if(Main_RET_12) return;".
            string retVar = string.Format("{0}_RET_{1}", OwnerLadder.OwnerBody.Func, RET.ID);
            OwnerLadder.OwnerBody.OwnerPou.HasRET = true;
            var networks = OwnerLadder.OwnerBody.OwnerPou.Networks.Values;
            // The index is that of the last network registered so far. Dictionary.Add throws if
            // the same return variable or debugging name is added twice.
            OwnerLadder.OwnerBody.OwnerPou.RetDict.Add(retVar, OwnerLadder.OwnerBody.OwnerPou.Networks.Count - 1);
            OwnerLadder.OwnerBody.OwnerPou.RetDebugDict.Add(RET.DebuggingName, OwnerLadder.OwnerBody.OwnerPou.Networks.Count - 1);
            lines.Add(string.Format("{0} = b{1};", retVar, Previous.ID));
            lineId.Add(RET.ID);
            lines.Add(string.Format("if({0}) return;",retVar));
            lineId.Add(RET.ID);
            GenerateDebuggingCode(debuginglines, debuginglineId);
        }

        internal override void GenerateDebuggingCode(List<string> debuginglines, List<ulong> lineId)
        {
            this.Previous.GenerateDebuggingCode(debuginglines, lineId);
            debuginglines.Add(string.Format("{0}.SetPointIn(b{1});", RET.DebuggingName, Previous.ID));
            lineId.Add(RET.ID);
            debuginglines.Add(string.Format("{0}.SetVariable(b{1} ? \"True\" : \"False\");", RET.DebuggingName, Previous.ID));
            lineId.Add(RET.ID);
            debuginglines.Add(string.Format("{0}.SetState(b{1});", RET.DebuggingName, Previous.ID));
            lineId.Add(RET.ID);
            debuginglines.Add(string.Format("{0}.Value = b{1};", RET.DebuggingName, Previous.ID));
            lineId.Add(RET.ID);
            debuginglines.Add(string.Format("if(b{0}) return;", Previous.ID));
            lineId.Add(RET.ID);
        }
        public Element Previous { get; set; }
        public RET RET { get; set; }

        /// <summary>
        /// Shared by all instances; each constructor call takes the current value and then
        /// increments it.
        /// </summary>
        private static ulong NewID = (ulong)600000000;

        public EndReturn(Ladder ladder, Element previous, Element ret)
            : base(ladder, NewID++, ret.Y)
        {
            Previous = previous;
            RET = (RET)ret;
        }
    }

    public sealed class RET : Element
    {
        public bool Value;
        public bool State;
        public bool PointIn;

        public RET(Ladder ladder,bodyFBDReturn ret,NetworkLevel level)
            : base(ladder, ret)
        {
            DebuggingName = string.Format("{0}_RET_{1}", OwnerLadder.OwnerBody.DebuggingName, this.ID);
        }

        public RET()
        { }
        public RET(ulong id)
            : base(id, "")
        {
        }
        public override void SetState(bool value)
        {
            State = value;
        }
        public override void SetPointIn(bool value, int index = 0)
        {
            PointIn = value;
        }
    }

}
