/*
 * Holds the settings for one encoder latch: an enable port and a latch port, each with a target
 * value and the previously sampled port value, plus the latch mode.
 */
using System.Windows.Forms;

namespace Simulator
{
   public class EncoderLatch
    {
        // Latch的启动信息
        public LatchPortInfo EnablePort { get; set; }   //使能端口
        public bool EnableValue { get; set; }   //使能值
        public bool EnablePortLastValue { get; set; }   //上一次使能端口值

        // Latch的锁存端信息
        public LatchPortInfo LatchPort { get; set; }    //锁存端口
        public bool LatchValue { get; set; } //锁存值
        public bool LatchPortLastValue { get; set; }    //上一次锁存端口值

        public LatchMode LatchMode { get; set; }    //锁存方式
    }
}
