/*
 * Groups one encoder latch's settings: an enable port and a latch port, each with a current and a
 * last value, plus a LatchMode; Axis holds one in Latcher.
 */
namespace Simulator
{
    public class EncoderLatch
    {

        public LatchPortInfo EnablePort { get; set; }
        public bool EnableValue { get; set; }
        public bool EnablePortLastValue { get; set; }

        public LatchPortInfo LatchPort { get; set; }
        public bool LatchValue { get; set; }
        public bool LatchPortLastValue { get; set; }

        public LatchMode LatchMode { get; set; }
    }
}
