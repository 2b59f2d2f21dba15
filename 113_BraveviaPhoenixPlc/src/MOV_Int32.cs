/*
 * Copies Source into Target truncated toward zero to Int32 when EN is true; out-of-range values
 * throw OverflowException.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class MOV_Int32
    {
        public double Source { get; set; }
        public Int32  Target { get; set; }
        public bool EN { set { if(value) Target = checked((Int32)Source); } } 
    }
}
