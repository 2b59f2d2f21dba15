/*
 * Rounds IN1 to the nearest whole number, ties to even (2.5 gives 2), and stores it as Byte;
 * out-of-range results throw.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class ROUND_Byte
    {
        public double IN1 { get; set; }
        public Byte  OUTPUT { get; set; }
        public bool EN { set { if(value) OUTPUT = checked((Byte)Math.Round(IN1)); } } 
    }
}
