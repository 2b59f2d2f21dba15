/*
 * Multiplies IN1 by IN2 as doubles and truncates into UInt64 when EN is true; negative or
 * oversized products throw OverflowException.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class MUL_UInt64
    {
        public double IN1 { get; set; }
        public double IN2 { get; set; }
        public UInt64  OUTPUT { get; set; }
        public bool EN { set { if(value) OUTPUT = checked((UInt64)(IN1 * IN2)); } } 
    }
}
