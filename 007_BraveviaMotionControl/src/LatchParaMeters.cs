/*
 * Carries arguments into, and results and exceptions out of, the Latch callbacks run through
 * SynchronizationContext.Send; callers read the fields once Send returns and throw any exception
 * that was set.
 */
using System;
using System.Collections.Generic;

namespace Bravevia.MotionControl
{
    class LatchParaMeters
    {
        public bool Result { get; set; }
        public int AxisIndex { get; set; }
        public BitPort EnablePort { get; set; }
        public BitPort[] LatchPort { get; set; }
        public byte ELevel { get; set; }
        public LatchType[] Type {get;set;}
        //位置信息列表
        public List<LatchPos> ListPos { get; set; }
        //位置信息列表（新版）
        public List<LatchPosEx> ListPosEx { get; set; }
        public ApplicationException StepException { get; set; }
        public ArgumentException ArgException { get; set; }
    }
}
