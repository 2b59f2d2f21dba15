using System;
using System.Security;
using System.Runtime.InteropServices;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// Class HiPerfTimer 实现高频精度定时器实现
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    public partial class HiPerfTimer
    {
        private long check;
        private long start;
        private long stop;
        private long frequency;
        private readonly decimal multiplier;

        /// <summary>
        /// Initializes a new instance of the HiPerfTimer class.
        /// </summary>
        /// <example>
        /// HiPerfTimer aClock = new HiPerfTimer();
        /// ...................
        /// client code t be measured
        /// aClock.Stop();
        /// aClock.Duration;
        /// </example>
        public HiPerfTimer()
        {
            start = stop = 0;
            frequency = 0;

            // Windows versions 5.1 and 5.2 scale by 1e6, giving microseconds. Every other version
            // scales by 1e9, giving nanoseconds, so Duration's units depend on the OS.
            if (Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor >= 1)
            {
                multiplier = 1000000M;
            }
            else
            {
                multiplier = 1000000000M;
            }

            // Get the frequency
            QueryPerformanceFrequency(ref frequency);

            check = 0;
            // This probes the counter once. A zero reading is treated as no high-resolution
            // counter.
            QueryPerformanceCounter(ref check);
            if (0 == check)
                throw new Exception("Performance counter unavailable");
        }

        /// <summary>
        /// Starts the timer.
        /// </summary>
        /// <example>
        /// HiPerfTimer aClock = new HiPerfTimer();
        /// aClock.Start();
        /// ...................
        /// client code t be measured
        /// aClock.Stop();
        /// aClock.Duration;
        /// </example>
        public void Start()
        {
            QueryPerformanceCounter(ref start);
        }

        /// <summary>
        /// Stop the timer
        /// </summary>
        public void Stop()
        {
            QueryPerformanceCounter(ref stop);
        }

        /// <summary>
        /// Gets Duration in microseconds.
        /// </summary>
        /// <param name="iterations">numbers of iterations for up tp 10000,
        /// intermediate value is in nanoseconds</param>
        /// <returns>Duration in milliseconds</returns>
        public double Duration(int iterations = 1)
        {
            // Decimal math avoids overflowing the tick delta times the multiplier. For example,
            // 3000 ticks at 1e7 Hz with 1e9 gives 300000 ns, and 300000 / 1000 = 300. iterations
            // must not be 0.
            long val = (long)(((stop - start) * multiplier / frequency) / iterations);

            // The integer result is divided by 1000 once. With the 1e9 multiplier the result is in
            // microseconds; with 1e6 it is in milliseconds.
            return Convert.ToDouble(val) / 1000;
        }

        #region WINAPI频率计数器使用
        [DllImport("kernel32.dll")]
        private static extern bool QueryPerformanceCounter(ref long i);
        // 计算机从启动到现在经过的时间的时钟震荡数
        [DllImport("kernel32.dll")]
        private static extern bool QueryPerformanceFrequency(ref long i);
        // 每秒震荡数
        #endregion
    }
}
