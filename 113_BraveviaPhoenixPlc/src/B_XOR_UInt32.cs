/*
 * Bitwise XORs IN1 and IN2, each truncated to UInt32, into OUTPUT when EN is set true; negative or
 * oversized inputs throw OverflowException.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class B_XOR_UInt32
    {
        public double IN1 { get; set; }
        public double IN2 { get; set; }
        public UInt32  OUTPUT { get; set; }
        public bool EN { set { if(value) OUTPUT = checked((UInt32)IN1 ^ (UInt32)IN2); } } 
    }
}
