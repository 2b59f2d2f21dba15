/*
 * Subtracts IN2 from IN1 as doubles and truncates into Byte when EN is true; results outside 0–255
 * throw OverflowException.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class SUB_Byte
    {
        public double IN1 { get; set; }
        public double IN2 { get; set; }
        public Byte  OUTPUT { get; set; }
        public bool EN { set { if(value) OUTPUT = checked((Byte)(IN1 - IN2)); } } 
    }
}
