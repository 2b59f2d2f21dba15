/*
 * Rounds IN1 to the nearest whole number, ties to even (2.5 gives 2), and stores it as Int16;
 * out-of-range results throw.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class ROUND_Int16
    {
        public double IN1 { get; set; }
        public Int16  OUTPUT { get; set; }
        public bool EN { set { if(value) OUTPUT = checked((Int16)Math.Round(IN1)); } } 
    }
}
