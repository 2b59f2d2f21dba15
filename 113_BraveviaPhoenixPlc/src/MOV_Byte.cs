/*
 * Copies Source into Target truncated to Byte when EN is true, so 255.9 gives 255; values outside
 * 0–255 throw.
 */
using System;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class MOV_Byte
    {
        public double Source { get; set; }
        public Byte  Target { get; set; }
        public bool EN { set { if(value) Target = checked((Byte)Source); } } 
    }
}
