/*
 * Up-counter: while enabled, each false-to-true change on CU adds one to the count, and Q reads
 * true once the count has reached PV. Setting R true clears the count to zero and blocks counting
 * until R is set false.
 */
namespace Bravevia.Phoenix.Plc
{
    /// <summary>
    /// 计数器功能
    /// </summary>
    [Instruction]
    public class CTU
    {
        protected double currentCount;
        protected bool isWorking;

        protected bool lastCULevel;
        protected bool currentCULevel;

        /// <summary>
        /// 计数器触发端
        /// </summary>
        public bool CU
        {
            set
            {
                // isWorking starts false, so CU is ignored and its stored levels stay frozen until
                // R has been written false.
                if (isWorking)
                {
                    lastCULevel = currentCULevel;
                    currentCULevel = value;
                    if (lastCULevel != currentCULevel && currentCULevel)
                        currentCount++;
                }

            }
        }

        /// <summary>
        /// 延计数器复位端
        /// </summary>
        public bool R
        {
            set
            {
                isWorking = !value;
                if (value)
                    currentCount = 0;
            }
        }

        /// <summary>
        /// 计数器的PV
        /// </summary>
        public double PV { get; set; }

        /// <summary>
        /// 计数器的状态输出端
        /// </summary>
        public bool Q { get { return currentCount >= PV; } }
    }
}
