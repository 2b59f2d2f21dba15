/*
 * Bitwise XORs IN1 and IN2, each truncated to SByte, into OUTPUT when EN is set true; inputs
 * outside -128–127 throw OverflowException.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class B_XOR_SByte
    {
        public double IN1 { get; set; }
        public double IN2 { get; set; }
        public SByte  OUTPUT { get; set; }
        public bool EN { set { if(value) OUTPUT = checked((SByte)((SByte)IN1 ^ (SByte)IN2)); } } 
    }
}
