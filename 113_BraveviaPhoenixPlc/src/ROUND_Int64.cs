/*
 * Rounds IN1 to the nearest whole number, ties to even (2.5 gives 2), and stores it as Int64;
 * out-of-range results throw.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class ROUND_Int64
    {
        public double IN1 { get; set; }
        public Int64  OUTPUT { get; set; }
        public bool EN { set { if(value) OUTPUT = checked((Int64)Math.Round(IN1)); } } 
    }
}
