/*
 * Copies Source into Target truncated toward zero to SByte when EN is true; values outside
 * -128–127 throw.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class MOV_SByte
    {
        public double Source { get; set; }
        public SByte  Target { get; set; }
        public bool EN { set { if(value) Target = checked((SByte)Source); } } 
    }
}
