/*
 * Up/down counter sharing one count: rising edges on CU add one and rising edges on CD subtract
 * one, each input tracked by its own pair of levels so both can change in the same scan. Setting R
 * true zeroes the count and disables both inputs until R is set false. Q reads true while count >=
 * PV, so with PV 3, three CU edges make Q true and one CD edge after them drops it back to false.
 */
namespace Bravevia.Phoenix.Plc
{
    /// <summary>
    /// 计数器功能
    /// </summary>
    [Instruction]
    public class CTUD
    {
        protected double currentCount;
        /// <summary>
        /// Starts false, so no edge on either input counts until R has been written false.
        /// </summary>
        protected bool isWorking;

        protected bool lastCULevel;
        protected bool currentCULevel;

        protected bool lastCDLevel;
        protected bool currentCDLevel;

        /// <summary>
        /// 计数器加计数触发端
        /// </summary>
        public bool CU
        {
            set
            {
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
        /// 计数器减计数触发端
        /// </summary>
        public bool CD
        {
            set
            {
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
