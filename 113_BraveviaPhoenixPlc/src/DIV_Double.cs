/*
 * Divides IN1 by IN2 and rounds to 12 decimals, so 1/3 gives 0.333333333333; a zero IN2 yields
 * infinity or NaN.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class DIV_Double
    {
        public double IN1 { get; set; }
        public double IN2 { get; set; }
        public double OUTPUT { get; set; }
        public bool EN { set { if(value) OUTPUT = Math.Round((IN1 / IN2),12) ; } } 
    }
}
