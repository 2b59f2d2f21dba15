/*
 * Holds a hand wheel's counter, axis number, ratio and mode flag.
 */
using System.Windows.Forms;

namespace Simulator
{
    struct HandWheel
    {
        public int Counter;
        public int AxisNo;
        public int Ratio;
        public bool IsHandWheelMode { get; set; }
    }
}
