/*
 * On-delay timer: Q becomes true once IN has stayed true for more than PT milliseconds. Each
 * change of IN restarts the reference time, and Q is computed when read, so with PT 500 and IN set
 * true at 1000 ms, Q reads false at 1400 ms and true at 1501 ms.
 */
namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class TON
    {
        private bool isWorking = false;
        private double countdownTick = 0;
        /// <summary>
        /// 延时器设置时间
        /// </summary>
        public double PT { get; set; }
        /// <summary>
        /// 延时器IN端
        /// </summary>
        public bool IN
        {
            set
            {
                if (value != isWorking)
                {
                    /// 如果与当前状态不相同则刷新计时时钟变量
                    /// 开启计时
                    countdownTick = HighPrecisionTimer.CurrentTime;
                    /// 刷新工作标志
                    isWorking = value;
                }
            }
        }
        /// <summary>
        /// 延时器输出信号
        /// </summary>
        public bool Q
        {
            get
            {
                /// 如果正在工作
                if (isWorking)
                {
                    /// 当计时时钟与当前时钟的差大于预设值时条件达成
                    return (HighPrecisionTimer.CurrentTime - countdownTick > PT);
                }
                /// 返回延时器输出信号
                return false;
            }
        }
    }
}
