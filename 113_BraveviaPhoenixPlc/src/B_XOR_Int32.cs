/*
 * Bitwise XORs IN1 and IN2, each truncated to Int32, into OUTPUT when EN is set true, so 12 ^ 10
 * gives 6.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class B_XOR_Int32
    {
        public double IN1 { get; set; }
        public double IN2 { get; set; }
        public Int32  OUTPUT { get; set; }
        public bool EN { set { if(value) OUTPUT = checked((Int32)IN1 ^ (Int32)IN2); } } 
    }
}
