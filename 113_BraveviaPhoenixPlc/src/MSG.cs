/*
 * Passes Flag and Content to PLC.Write each time EN is set true.
 */
namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class MSG
    {
        public string Flag { get; set; }
        public string Content { get; set; }
        public bool EN { set { if(value) PLC.Write(Flag,Content); } } 
    }
}
