/*
 * Bitwise ORs IN1 and IN2, each truncated to UInt16, into OUTPUT when EN is set true; negative or
 * oversized inputs throw OverflowException.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class B_OR_UInt16
    {
        public double IN1 { get; set; }
        public double IN2 { get; set; }
        public UInt16  OUTPUT { get; set; }
        public bool EN { set { if(value) OUTPUT = checked((UInt16)((UInt16)IN1 | (UInt16)IN2)); } } 
    }
}
