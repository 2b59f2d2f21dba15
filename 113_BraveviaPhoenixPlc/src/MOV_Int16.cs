/*
 * Copies Source into Target truncated toward zero to Int16 when EN is true; out-of-range values
 * throw OverflowException.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class MOV_Int16
    {
        public double Source { get; set; }
        public Int16  Target { get; set; }
        public bool EN { set { if(value) Target = checked((Int16)Source); } } 
    }
}
