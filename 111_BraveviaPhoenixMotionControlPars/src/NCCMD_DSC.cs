/*
 * Holds one status snapshot of a command channel as plain properties: eight Int32 state and FIFO
 * counters, one bool and three doubles, with no behavior beyond formatting.
 */
using System;

namespace Bravevia.Phoenix.MotionControl.ParseEngine
{
    public struct NCCMD_DSC
    {
        public Int32 State { get; set; }
        public Int32 PECtrCmd { get; set; }
        public Int32 WriteNotify { get; set; }
        public Int32 ReadNotify { get; set; }
        public Int32 UpFifoFreeCount { get; set; }
        public Int32 UpFifoCount { get; set; }
        public Int32 DownFifoFreeCount { get; set; }
        public Int32 DownFifoCount   { get; set; }
        public bool IsMccActive { get; set; }
        public double CurFrp { get; set; }
        public double UserG00Frp { get; set; }
        public double UserGXXFrp { get; set; }

        public override string ToString()
        {
            // The verbatim literal keeps its line breaks and leading spaces, so the text spans
            // several lines. The doubled braces print the outer braces, and the arguments follow
            // the same order as the labels.
            return string.Format(@"{{State:{0},PECtrCmd:{1},
                    WriteNotify:{2},ReadNotify:{3},
                    UpFifoFreeCount:{4},UpFifoCount:{5},
                    DownFifoFreeCount:{6},DownFifoCount:{7},
                    IsMccActive:{8},CurFrp:{9},
                    UserG00Frp:{10},UserGXXFrp:{11}}}",
                    State, PECtrCmd, WriteNotify, ReadNotify,
                    UpFifoFreeCount, UpFifoCount, DownFifoFreeCount, DownFifoCount,
                    IsMccActive, CurFrp, UserG00Frp, UserGXXFrp);
        }
    };
}
