/*
 * Truncates IN1 and IN2 to Int64, XORs them and stores the result as a double, so 5.7 and 3.2 give
 * 6.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class B_XOR_Double
    {
        public double IN1 { get; set; }
        public double IN2 { get; set; }
        public double OUTPUT { get; set; }
        public bool EN { set { if(value) OUTPUT = checked((Int64)IN1 ^ (Int64)IN2); } } 
    }
}
