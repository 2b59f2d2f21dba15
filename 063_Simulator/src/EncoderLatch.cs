/*
 * Holds one axis's latch setup and the last levels seen on its two ports. ConfigLatch fills it,
 * and CheckLatch compares each period's levels against these to find edges.
 */
namespace Simulator
{
    public class EncoderLatch
    {
        //  锁存使能端口
        public LatchPortInfo EnablePort { get; set; }

        //  锁存使能端口的电平
        public bool EnableValue { get; set; }

        //  上一次使能端口的状态
        public bool EnablePortLastValue { get; set; }

        //  锁存触发端口
        public LatchPortInfo LatchPort { get; set; }

        //  锁存触发端口电平
        public bool LatchValue { get; set; }

        //  上次锁存触发端口的状态
        public bool LatchPortLastValue { get; set; }

        public LatchMode LatchMode { get; set; }
    }
}
