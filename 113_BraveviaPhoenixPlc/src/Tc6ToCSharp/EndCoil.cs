/*
 * Emits the assignment that drives a coil's variable from the power of the element before it,
 * after generating that element first so that b<Previous.ID> is declared. A set coil writes true
 * only while powered, and a reset coil writes false only while powered. Any other storage copies
 * the power on every scan. The debugging path shows the same power as the coil's input and state
 * and stores a DebugInit that displays the coil variable.
 */
using System.Collections.Generic;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    public sealed class EndCoil : Element
    {
        /// <summary>
        /// Static per-class id counter starting at 500000000, advanced by each constructor call.
        /// </summary>
        private static ulong NewID = 500000000;//500000000;

        public EndCoil(Ladder ladder, Element previous, Element coil)
            : base(ladder, NewID++, coil.Y)
        {
            Previous = previous;
            // The cast throws InvalidCastException when the given element is not a Coil.
            Coil = (Coil)coil;
        }
        public Element Previous { get; set; }
        public Coil Coil { get; set; }

        public override void GenerateCode(List<string> lines, List<ulong> lineId, List<string> debuginglines, List<ulong> debuginglineId, NetworkLevel level)
        {
            if (IsCodeGenerated)
                return;
            IsCodeGenerated = true;
            // The previous element's b<ID> must be declared before the coil reads it.
            Previous.GenerateCode(lines, lineId, debuginglines, debuginglineId, level);
            switch (Coil.storage)
            {
                // Covers every storage value other than set and reset. For example, if b12 is
                // false the variable becomes false on that scan.
                default:
                    {
                        lines.Add(string.Format("{0} = b{1};", Coil.Variate.CallName, Previous.ID));
                        lineId.Add(Coil.ID);
                        debuginglines.Add(string.Format("{0} = b{1};", Coil.Variate.CallName, Previous.ID));
                        debuginglineId.Add(Coil.ID);
                        break;
                    }
                case storageModifierType.set:
                    {
                        // Doubled braces are escaped braces in string.Format, so this line emits
                        // if(b<id>){ <var> = true; }.
                        lines.Add(string.Format("if(b{0}){{ {1} = true; }}", Previous.ID, Coil.Variate.CallName));
                        lineId.Add(Coil.ID);
                        debuginglines.Add(string.Format("if(b{0}){{ {1} = true; }}", Previous.ID, Coil.Variate.CallName));
                        debuginglineId.Add(Coil.ID);
                        break;
                    }
                case storageModifierType.reset:
                    {
                        lines.Add(string.Format("if(b{0}){{ {1} = false; }}", Previous.ID, Coil.Variate.CallName));
                        lineId.Add(Coil.ID);
                        debuginglines.Add(string.Format("if(b{0}){{ {1} = false; }}", Previous.ID, Coil.Variate.CallName));
                        debuginglineId.Add(Coil.ID);
                        break;
                    }
            }
            GenerateDebuggingCode(debuginglines, debuginglineId);
        }

        internal override void GenerateDebuggingCode(List<string> debugingLines, List<ulong> lineId)
        {
            if (IsDebuggingCodeGenerated)
                return;
            IsDebuggingCodeGenerated = true;
            // Debugging code for the previous element is emitted before the coil's own debugging
            // lines.
            Previous.GenerateDebuggingCode(debugingLines, lineId);
            debugingLines.Add(string.Format("{0}.SetPointIn(b{1});", Coil.DebuggingName, Previous.ID));
            lineId.Add(Coil.ID);
            debugingLines.Add(string.Format("{0}.SetState(b{1});", Coil.DebuggingName, Previous.ID));
            lineId.Add(Coil.ID);
            // The coil's variable func goes to DebugInit for emission at initialization, so no id
            // goes to lineId.
            Coil.DebugInit = string.Format("{0}.SetVariableFunc(() => ({1}).ToString());", Coil.DebuggingName, Coil.Variate.CallName);
        }
    }
}
