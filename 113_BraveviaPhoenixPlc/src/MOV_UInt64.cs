/*
 * Copies Source into Target truncated to UInt64 when EN is true; negative or oversized values
 * throw OverflowException.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class MOV_UInt64
    {
        public double Source { get; set; }
        public UInt64  Target { get; set; }
        public bool EN { set { if(value) Target = checked((UInt64)Source); } } 
    }
}
