/*
 * Accumulating on-delay timer: ElapsedTime adds the milliseconds between consecutive IN writes
 * while IN is true, holds while IN is false, and Q is true once it reaches PT. The instance is
 * registered under its key with DynManager, and ElapsedTime carries the Dyn attribute.
 */
using Bravevia.Phoenix.Framework;
using static Bravevia.Phoenix.Framework.DataManager;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class TONR
    {
        public TONR(string key)
        {
            DynManager.RegisteDynInstance(key, this);
        }

        /// <summary>
        /// 延时器设置时间
        /// </summary>
        public double PT { get; set; }

        /// <summary>
        /// 延时器经历时间
        /// </summary>
        [Dyn]
        public double ElapsedTime { get; set; }

        /// <summary>
        /// 延时器IN端
        /// </summary>
        public bool IN
        {
            set
            {
                var currentTime = HighPrecisionTimer.CurrentTime;
                // The first write only sets the time base and clears an already finished
                // ElapsedTime, ignoring value, so no time before the first scan is counted.
                if (firstIn)
                {
                    if (ElapsedTime >= PT)
                        ElapsedTime = 0;
                    lastTime = currentTime;
                    firstIn = false;
                    return;
                }

                if (value)
                {
                    if (ElapsedTime < PT)
                        ElapsedTime += currentTime - lastTime;
                    lastTime = currentTime;
                }
                else
                {
                    // A partial total survives IN falling and only a completed one is cleared:
                    // with PT 1000, 400 ms on then off keeps 400, and 600 more ms on reaches PT.
                    if (ElapsedTime >= PT)
                        ElapsedTime = 0;
                    lastTime = currentTime;
                }
            }
        }

        /// <summary>
        /// 条件达成
        /// </summary>
        public bool Q
        {
            get { return ElapsedTime >= PT; }
        }

        private double lastTime;
        private bool firstIn = true;
    }
}
