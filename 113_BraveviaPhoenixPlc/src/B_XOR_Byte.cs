/*
 * Bitwise XORs IN1 and IN2, each truncated to Byte, into OUTPUT when EN is set true; inputs
 * outside 0–255 throw OverflowException.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class B_XOR_Byte
    {
        public double IN1 { get; set; }
        public double IN2 { get; set; }
        public Byte  OUTPUT { get; set; }
        public bool EN { set { if(value) OUTPUT = checked((Byte)((Byte)IN1 ^ (Byte)IN2)); } } 
    }
}
