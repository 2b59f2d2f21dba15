/*
 * Copies Source into Target each time EN is set true.
 */
namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class MOV_Boolean
    {
        public bool Source { get; set; }
        public bool Target { get; set; }
        public bool EN { set { if(value) Target = Source; } } 
    }
}
