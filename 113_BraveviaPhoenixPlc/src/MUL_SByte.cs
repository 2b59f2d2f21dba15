/*
 * Multiplies IN1 by IN2 as doubles and truncates toward zero into SByte when EN is true;
 * out-of-range products throw OverflowException.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class MUL_SByte
    {
        public double IN1 { get; set; }
        public double IN2 { get; set; }
        public SByte  OUTPUT { get; set; }
        public bool EN { set { if(value) OUTPUT = checked((SByte)(IN1 * IN2)); } } 
    }
}
