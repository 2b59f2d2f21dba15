/*
 * Subtracts IN2 from IN1 as doubles and truncates into UInt32 when EN is true; negative or
 * oversized results throw OverflowException.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class SUB_UInt32
    {
        public double IN1 { get; set; }
        public double IN2 { get; set; }
        public UInt32  OUTPUT { get; set; }
        public bool EN { set { if(value) OUTPUT = checked((UInt32)(IN1 - IN2)); } } 
    }
}
