using System;

namespace Bravevia.Phoenix.Framework.PInvoke
{
    static partial class NativeMethods
    {
        /// <summary>
        /// Callback of timeSetEvent (winmm).
        /// </summary>
        internal delegate void TimeProc(uint id, uint msg, int user, int dw1, int dw2);

        /// <summary>
        /// Callback of CreateTimerQueueTimer (kernel32).
        /// </summary>
        internal delegate void WaitOrTimerDelegate(IntPtr parameter, bool timerOrWaitFired);

        /// <summary>
        /// dwFlags of MoveFileEx.
        /// </summary>
        [Flags]
        internal enum MoveFileFlags
        {
            None = 0,
            ReplaceExisting = 1,
            CopyAllowed = 2,
            DelayUntilReboot = 4,
            WriteThrough = 8,
            CreateHardlink = 16,
            FailIfNotTrackable = 32
        }
    }
}
