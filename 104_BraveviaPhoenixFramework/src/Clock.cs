using System;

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
            // The cast through uint turns negative TickCount values after about 24.9 days into
            // positive ones. The count still wraps to 0 after about 49.7 days, so this is not a
            // true 64-bit count.
            get { return (ulong)(uint)Environment.TickCount; }
        }
    }
}
