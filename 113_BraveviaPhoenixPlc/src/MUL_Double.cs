/*
 * Multiplies IN1 by IN2 and rounds to 12 decimals, so 0.1 * 3 gives 0.3 rather than
 * 0.30000000000000004.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class MUL_Double
    {
        public double IN1 { get; set; }
        public double IN2 { get; set; }
        public double OUTPUT { get; set; }
        public bool EN { set { if(value) OUTPUT = Math.Round((IN1 * IN2), 12); } } 
    }
}
