/*
 * Bitwise ORs IN1 and IN2, each truncated to UInt64, into OUTPUT when EN is set true; negative or
 * oversized inputs throw OverflowException.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class B_OR_UInt64
    {
        public double IN1 { get; set; }
        public double IN2 { get; set; }
        public UInt64  OUTPUT { get; set; }
        public bool EN { set { if(value) OUTPUT = checked((UInt64)IN1 | (UInt64)IN2); } } 
    }
}
