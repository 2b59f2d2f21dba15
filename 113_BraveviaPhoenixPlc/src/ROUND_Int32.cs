/*
 * Rounds IN1 to the nearest whole number, ties to even (3.5 gives 4), and stores it as Int32;
 * out-of-range results throw.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class ROUND_Int32
    {
        public double IN1 { get; set; }
        public Int32  OUTPUT { get; set; }
        public bool EN { set { if(value) OUTPUT = checked((Int32)Math.Round(IN1)); } } 
    }
}
