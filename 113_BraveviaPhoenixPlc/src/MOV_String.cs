/*
 * Copies the Source string reference into Target each time EN is set true.
 */
namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class MOV_String
    {
        public string Source { get; set; }
        public string Target { get; set; }
        public bool EN { set { if(value) Target = Source; } } 
    }
}
