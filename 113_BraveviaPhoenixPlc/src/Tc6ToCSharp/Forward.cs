/*
 * Fuses a contact with the element that feeds it into one node and emits the contact's result as
 * b<ID> from the previous power b<Previous.ID>. A contact without an edge emits the negated power.
 * A rising edge emits DifP and a falling edge emits DifN, each on a DIF local added to the owning
 * POU. When Current is not a Contact, or the edge value is unlisted, no code line is emitted.
 * Debugging lines always show the previous power as the input and its negation as output and
 * state, whatever the edge.
 */
using System;
using System.Collections.Generic;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    /// <summary>
    /// 用来生成上升沿下降沿逻辑元件
    /// </summary>
    public sealed class Forward : Element
    {
        /// <summary>
        /// Static per-class id counter starting at 300000000.
        /// </summary>
        private static ulong NewID = 300000000;//300000000;

        public Forward(Ladder ladder, Element current, Element previous)
            : base(ladder, NewID++, current.Y)
        {
            Previous = previous;
            Current = current;
            // The new node takes the previous element's inputs and the current element's outputs,
            // so both are replaced by it in the wiring.
            Wire(previous.PointIns, current.PointOuts);
        }
        public Element Previous { get; set; }
        public Element Current { get; set; }

        public override void GenerateCode(List<string> lines, List<ulong> lineId, List<string> debuginglines, List<ulong> debuginglineId, NetworkLevel level)
        {
            if (IsCodeGenerated)
                return;
            IsCodeGenerated = true;
            // Previous is generated first so that b<Previous.ID> exists before it is read.
            Previous.GenerateCode(lines, lineId, debuginglines, debuginglineId, level);
            Contact contact = Current as Contact;
            if (contact != null)
            {
                switch (contact.edge)
                {
                    case edgeModifierType.none:
                        {
                            // Every generated line here is tagged with Previous.ID, not with this
                            // element's ID.
                            lines.Add(string.Format("bool b{0} = !b{1};", ID, Previous.ID));
                            lineId.Add(Previous.ID);
                            debuginglines.Add(string.Format("bool b{0} = !b{1};", ID, Previous.ID));
                            debuginglineId.Add(Previous.ID);
                            break;
                        }
                    case edgeModifierType.rising:
                        {
                            // The DIF local is named after the body function and the contact ID,
                            // giving each edge contact its own state. For example, function Main
                            // and contact 15 give Main_Dif_15. IsCodeGenerated ensures this runs
                            // once per Forward.
                            string name = string.Format("{0}_Dif_{1}", Current.OwnerLadder.OwnerBody.Func, Current.ID);
                            LocalVar localVar = Current.OwnerLadder.OwnerBody.OwnerPou.AddLocalVar(name, "DIF", "new DIF()");
                            lines.Add(string.Format("bool b{0} = {1}.DifP(b{2});", ID, localVar.DeclareName, Previous.ID));
                            lineId.Add(Previous.ID);
                            debuginglines.Add(string.Format("bool b{0} = {1}.DifP(b{2});", ID, localVar.DeclareName, Previous.ID));
                            debuginglineId.Add(Previous.ID);
                            break;
                        }
                    case edgeModifierType.falling:
                        {
                            string name = string.Format("{0}_Dif_{1}", Current.OwnerLadder.OwnerBody.Func, Current.ID);
                            LocalVar localVar = Current.OwnerLadder.OwnerBody.OwnerPou.AddLocalVar(name, "DIF", "new DIF()");
                            lines.Add(string.Format("bool b{0} = {1}.DifN(b{2});", ID, localVar.DeclareName, Previous.ID));
                            lineId.Add(Previous.ID);
                            debuginglines.Add(string.Format("bool b{0} = {1}.DifN(b{2});", ID, localVar.DeclareName, Previous.ID));
                            debuginglineId.Add(Previous.ID);
                            break;
                        }
                    default:
                        break;
                }

            }
            GenerateDebuggingCode(debuginglines, debuginglineId);
        }

        internal override void GenerateDebuggingCode(List<string> debuginglines, List<ulong> lineId)
        {
            if (IsDebuggingCodeGenerated)
                return;
            IsDebuggingCodeGenerated = true;
            Previous.GenerateDebuggingCode(debuginglines, lineId);
            // These lines use b<Previous.ID> and its negation rather than b<ID>, so rising and
            // falling contacts display the same values as a plain contact.
            debuginglines.Add(string.Format("{0}.SetPointIn(b{1});", Current.DebuggingName, Previous.ID));
            lineId.Add(Previous.ID);
            debuginglines.Add(string.Format("{0}.SetPointOut(!b{1});", Current.DebuggingName, Previous.ID));
            lineId.Add(Previous.ID);
            debuginglines.Add(string.Format("{0}.SetState(!b{1});", Current.DebuggingName, Previous.ID));
            lineId.Add(Previous.ID);
        }
    }
}
