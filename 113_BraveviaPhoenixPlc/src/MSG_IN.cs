/*
 * Passes Flag, ID and Content to PLC.StateIn each time EN is set true, doing nothing on false.
 */
namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class MSG_IN
    {
        public string Flag { get; set; }
        public string ID { get; set; }
        public string Content { get; set; }
        public bool EN { set { if(value) PLC.StateIn(Flag,ID,Content); } } 
    }
}
