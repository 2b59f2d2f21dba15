using System;
using System.Diagnostics;

namespace Bravevia.Phoenix.Framework
{
    public static class Clock
    {
        private static readonly bool isWindows = true;

        static Clock()
        {
            // The field initializer's true is overwritten here. It is false on any non-NT
            // platform.
            isWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;
        }

        public static ulong TickCount64
        {
            // Milliseconds taken from the 64-bit Stopwatch timestamp. The count does not wrap
            // after about 49.7 days, so this is a true 64-bit count.
            get
            {
                long ts = Stopwatch.GetTimestamp();
                long freq = Stopwatch.Frequency;
                return (ulong)(ts / freq * 1000 + ts % freq * 1000 / freq);
            }
        }
    }
}
