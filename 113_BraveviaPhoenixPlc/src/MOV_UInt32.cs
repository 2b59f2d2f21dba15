/*
 * Copies Source into Target truncated to UInt32 when EN is true; negative or oversized values
 * throw OverflowException.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class MOV_UInt32
    {
        public double Source { get; set; }
        public UInt32  Target { get; set; }
        public bool EN { set { if(value) Target = checked((UInt32)Source); } } 
    }
}
