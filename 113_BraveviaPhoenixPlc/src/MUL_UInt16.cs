/*
 * Multiplies IN1 by IN2 as doubles and truncates into UInt16 when EN is true; negative or
 * oversized products throw OverflowException.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class MUL_UInt16
    {
        public double IN1 { get; set; }
        public double IN2 { get; set; }
        public UInt16  OUTPUT { get; set; }
        public bool EN { set { if(value) OUTPUT = checked((UInt16)(IN1 * IN2)); } } 
    }
}
