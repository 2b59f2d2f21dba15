/*
 * Subtracts IN2 from IN1 as doubles and truncates toward zero into Int64 when EN is true;
 * out-of-range results throw OverflowException.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class SUB_Int64
    {
        public double IN1 { get; set; }
        public double IN2 { get; set; }
        public Int64  OUTPUT { get; set; }
        public bool EN { set { if(value) OUTPUT = checked((Int64)(IN1 - IN2)); } } 
    }
}
