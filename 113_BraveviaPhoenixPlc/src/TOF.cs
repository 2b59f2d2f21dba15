/*
 * Off-delay timer: Q follows IN while IN is true, and after IN falls it stays true until ET, the
 * milliseconds since the fall, reaches PT. Until IN has been true once, firstIn keeps Q false and
 * ET untouched. ET is sampled only on IN writes while below PT, so it stops at the first sample at
 * or past PT.
 */
namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class TOF
    {
        private double countdownTick;
        private bool isWorking;
        private bool firstIn = true;

        /// <summary>
        /// 延时器设置时间
        /// </summary>
        public double PT { get; set; }

        /// <summary>
        /// 延时器经历时间
        /// </summary>
        public double ET { get; set; }

        /// <summary>
        /// 延时器IN端
        /// </summary>
        public bool IN
        {
            set
            {
                if (value) /// 上电
                {
                    if (firstIn)
                    {
                        firstIn = false;
                    }
                    ET = 0;
                }
                else /// 断电
                {
                    // isWorking still holds the previous IN here, so the fall time is captured
                    // only on the true-to-false write, not on later false writes.
                    if (isWorking != value)
                        countdownTick = HighPrecisionTimer.CurrentTime;
                    if (!firstIn && ET < PT)
                        ET = HighPrecisionTimer.CurrentTime - countdownTick;
                }
                isWorking = value;
            }
        }

        /// <summary>
        /// 条件达成
        /// </summary>
        public bool Q
        {
            get
            {
                if (isWorking)
                    return true;
                return !firstIn && ET < PT;
            }
        }
    }
}
