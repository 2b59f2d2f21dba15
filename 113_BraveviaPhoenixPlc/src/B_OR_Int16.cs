/*
 * Bitwise ORs IN1 and IN2, each truncated to Int16, into OUTPUT when EN is set true; out-of-range
 * inputs throw OverflowException.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class B_OR_Int16
    {
        public double IN1 { get; set; }
        public double IN2 { get; set; }
        public Int16  OUTPUT { get; set; }
        public bool EN { set { if(value) OUTPUT = checked((Int16)((Int16)IN1 | (Int16)IN2)); } } 
    }
}
