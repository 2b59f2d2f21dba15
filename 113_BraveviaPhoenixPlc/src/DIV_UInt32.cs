/*
 * Divides IN1 by IN2 as doubles and truncates into UInt32 (7/2 gives 3); zero divisors and
 * out-of-range results throw OverflowException.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class DIV_UInt32
    {
        public double IN1 { get; set; }
        public double IN2 { get; set; }
        public UInt32  OUTPUT { get; set; }
        public bool EN { set { if(value) OUTPUT = checked((UInt32)(IN1 / IN2)) ; } } 
    }
}
