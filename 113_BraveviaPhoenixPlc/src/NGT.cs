/*
 * Inverts Target on every write of EN true, so holding EN true toggles Target on each scan.
 */
namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class NGT
    {
        public bool EN { set { if(value) Target = !Target; } } 

        public bool Target { get; set; }
    }
}
