/*
 * Copies Source into Target each time EN is set true.
 */
namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class MOV_Double
    {
        public double Source { get; set; }
        public double Target { get; set; }
        public bool EN { set { if(value) Target = Source; } } 
    }
}
