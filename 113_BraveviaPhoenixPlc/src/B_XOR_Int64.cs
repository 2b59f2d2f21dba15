/*
 * Bitwise XORs IN1 and IN2, each truncated to Int64, into OUTPUT when EN is set true; out-of-range
 * inputs throw.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class B_XOR_Int64
    {
        public double IN1 { get; set; }
        public double IN2 { get; set; }
        public Int64  OUTPUT { get; set; }
        public bool EN { set { if(value) OUTPUT = checked((Int64)IN1 ^ (Int64)IN2); } } 
    }
}
