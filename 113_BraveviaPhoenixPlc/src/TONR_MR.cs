/*
 * Accumulating on-delay timer with reset: ElapsedTime grows by the time between IN writes while IN
 * is true, is held while IN is false, and clears on IN false only after reaching PT. Writing R
 * true zeroes it and suspends accumulation until R is written false. The instance is registered
 * under its key with DynManager.
 */
using Bravevia.Phoenix.Framework;
using static Bravevia.Phoenix.Framework.DataManager;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class TONR_MR
    {
        public TONR_MR(string key)
        {
            DynManager.RegisteDynInstance(key, this);
        }

        /// <summary>
        /// 延时器设置时间(ms)
        /// </summary>
        public double PT { get; set; }

        /// <summary>
        /// 延时器IN端
        /// </summary>
        public bool IN
        {
            set
            {
                var currentTime = HighPrecisionTimer.CurrentTime;
                // isWorking starts false, so nothing accumulates until R is written false;
                // lastTime still advances on every write, so time spent in reset is never counted.
                if (isWorking)
                {
                    if (firstIn)
                    {
                        if (ElapsedTime >= PT)
                            ElapsedTime = 0;
                        lastTime = currentTime;
                        firstIn = false;
                        return;
                    }
                    if (value)/// IN端为1
                    {
                        // Accumulation continues up to and including ElapsedTime equal to PT, so
                        // the total can end past PT by up to one scan interval.
                        if (ElapsedTime <= PT)
                            ElapsedTime += currentTime - lastTime;
                    }
                    else/// IN端为0
                    {
                        if (ElapsedTime >= PT)
                            ElapsedTime = 0;
                    }
                }
                lastTime = currentTime;
            }
        }

        /// <summary>
        /// 延时器经历时间
        /// </summary>
        [Dyn]
        public double ElapsedTime { get; set; }

        /// <summary>
        /// 延时器复位
        /// </summary>
        public bool R
        {
            set
            {
                isWorking = !value;
                if (value)
                {
                    ElapsedTime = 0;
                    lastTime = HighPrecisionTimer.CurrentTime;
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
        private bool isWorking;
        private bool firstIn = true;
    }
}
