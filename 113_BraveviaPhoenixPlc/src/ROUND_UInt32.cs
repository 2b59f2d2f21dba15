/*
 * Rounds IN1 to the nearest whole number, ties to even (2.5 gives 2), and stores it as UInt32;
 * out-of-range results throw.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class ROUND_UInt32
    {
        public double IN1 { get; set; }
        public UInt32  OUTPUT { get; set; }
        public bool EN { set { if(value) OUTPUT = checked((UInt32)Math.Round(IN1)); } } 
    }
}
