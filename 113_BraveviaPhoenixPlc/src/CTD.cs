/*
 * Down-counter: while enabled, each false-to-true change on CD lowers the count by one, and Q
 * reads true once the count is at or below zero. Setting LD true loads PV into the count and
 * blocks counting; setting it false re-enables counting.
 */
namespace Bravevia.Phoenix.Plc
{
    /// <summary>
    /// 计数器功能
    /// </summary>
    [Instruction]
    public class CTD
    {
        protected double currentCount;
        protected bool isWorking;

        protected bool lastCDLevel;
        protected bool currentCDLevel;

        /// <summary>
        /// 计数器触发端
        /// </summary>
        public bool CD
        {
            set
            {
                // isWorking starts false, so CD is ignored and its stored levels stay frozen until
                // LD has been written false.
                if (isWorking)
                {
                    lastCDLevel = currentCDLevel;
                    currentCDLevel = value;
                    if (lastCDLevel != currentCDLevel && currentCDLevel)
                        currentCount--;
                }
            }
        }

        /// <summary>
        /// 延计数器复位端
        /// </summary>
        public bool LD
        {
            set
            {
                isWorking = !value;
                if (value)
                    currentCount = PV;
            }
        }

        /// <summary>
        /// 计数器的PV
        /// </summary>
        public double PV { get; set; }

        /// <summary>
        /// 计数器的状态输出端
        /// </summary>
        public bool Q { get { return currentCount <= 0; } }
    }
}
