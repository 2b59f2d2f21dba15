/*
 * Rounds IN1 to a whole number with ties going to even, so 2.5 gives 2 and 3.5 gives 4.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class ROUND_Double
    {
        public double IN1 { get; set; }
        public double OUTPUT { get; set; }
        public bool EN { set { if(value) OUTPUT = Math.Round(IN1); } } 
    }
}
