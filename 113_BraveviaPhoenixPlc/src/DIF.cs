/*
 * Detects edges by comparing each new sample with the one from the previous call, keeping separate
 * last/current pairs for double, int and bool samples. Each overload shifts its pair before
 * comparing, so DifP, DifN and DifPN of the same type share one history: calling two of them in
 * one scan makes the second compare against the first one's sample. Independent edge tracking of
 * one signal in two directions therefore needs separate instances.
 */
namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class DIF
    {
        /// <summary>
        /// Starting at double.MinValue makes the first DifP call return true for any ordinary
        /// value, such as DifP(0.0), while the first DifN call returns false for any finite value.
        /// </summary>
        private double lastState = double.MinValue;
        private double currentState = double.MinValue;

        /// <summary>
        /// 上升沿检测
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public bool DifP(double val)
        {
            lastState = currentState;
            currentState = val;
            return currentState > lastState;
        }

        /// <summary>
        /// 下降沿检测
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public bool DifN(double val)
        {
            lastState = currentState;
            currentState = val;
            return currentState < lastState;
        }

        /// <summary>
        /// 变化沿检测
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public bool DifPN(double val)
        {
            lastState = currentState;
            currentState = val;
            // Change is decided by PLC.CheckEqualityOfDoubleValues rather than !=, so the result
            // follows that helper's notion of equal doubles.
            return !PLC.CheckEqualityOfDoubleValues(lastState, currentState);
        }

        /// <summary>
        /// Starting at int.MinValue makes the first DifP(int) and DifPN(int) true unless val is
        /// int.MinValue, and the first DifN(int) always false.
        /// </summary>
        private int lastValue = -2147483648;
        private int currentValue = -2147483648;

        /// <summary>
        /// 上升沿检测
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public bool DifP(int val)
        {
            lastValue = currentValue;
            currentValue = val;
            return currentValue > lastValue;
        }

        /// <summary>
        /// 下降沿检测
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public bool DifN(int val)
        {
            lastValue = currentValue;
            currentValue = val;
            return currentValue < lastValue;
        }

        /// <summary>
        /// 变化沿检测
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public bool DifPN(int val)
        {
            lastValue = currentValue;
            currentValue = val;
            return lastValue != currentValue;
        }

        /// <summary>
        /// Both levels start false, so a first DifP(true) reports a rising edge and a first
        /// DifN(false) reports nothing.
        /// </summary>
        private bool lastLevel;
        private bool currentLevel;

        /// <summary>
        /// 上升沿检测
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public bool DifP(bool val)
        {
            lastLevel = currentLevel;
            currentLevel = val;
            // True only on a false-to-true change; holding true on later calls gives false.
            return lastLevel != currentLevel && currentLevel;
        }

        /// <summary>
        /// 下降沿检测
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public bool DifN(bool val)
        {
            lastLevel = currentLevel;
            currentLevel = val;
            return lastLevel != currentLevel && !currentLevel;
        }
    }
}
