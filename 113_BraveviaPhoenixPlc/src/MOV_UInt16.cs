/*
 * Copies Source into Target truncated to UInt16 when EN is true; negative or oversized values
 * throw OverflowException.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class MOV_UInt16
    {
        public double Source { get; set; }
        public UInt16  Target { get; set; }
        public bool EN { set { if(value) Target = checked((UInt16)Source); } } 
    }
}
