/*
 * Rounds IN1 to the nearest whole number, ties to even (2.5 gives 2), and stores it as SByte;
 * out-of-range results throw.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class ROUND_SByte
    {
        public double IN1 { get; set; }
        public SByte  OUTPUT { get; set; }
        public bool EN { set { if(value) OUTPUT = checked((SByte)Math.Round(IN1)); } } 
    }
}
