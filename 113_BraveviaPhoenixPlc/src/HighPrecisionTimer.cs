/*
 * Supplies a process-wide millisecond clock from one Stopwatch, started in the static constructor
 * and shared by every timer instruction that reads CurrentTime.
 */
using System.Diagnostics;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class HighPrecisionTimer
    {
        private static Stopwatch stopwatch;

        static HighPrecisionTimer()
        {
            stopwatch = new Stopwatch();
            stopwatch.Start();
        }
        public static double CurrentTime { get { return stopwatch.Elapsed.TotalMilliseconds; } }
    }
}
