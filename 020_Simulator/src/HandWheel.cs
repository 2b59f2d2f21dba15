/*
 * Value type, copied on assignment, holding a hand wheel's counter, axis number, ratio and mode
 * flag.
 */
namespace Simulator
{
    public struct HandWheel
    {
        public int Counter;
        public int AxisNo;
        public int Ratio;

        public bool IsHandWheelMode { get; set; }
    }
}
