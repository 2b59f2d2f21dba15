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
        /// timeBeginPeriod: the resolution is out of range.
        /// </summary>
        internal const uint TIMERR_NOCANDO = 97;

        [System.Runtime.InteropServices.DllImport("Winmm")]
        internal static extern uint timeSetEvent(int delay, uint resolution, TimeProc timeProc, IntPtr user, uint fuEvent);

        /// <summary>
        /// completionEvent IntPtr.Zero: returns at once, without waiting for a running callback.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32")]
        internal static extern bool DeleteTimerQueueTimer(IntPtr timerQueue, IntPtr timer, IntPtr completionEvent);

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

    // fuEvent of timeSetEvent (winmm) and Flags of CreateTimerQueueTimer (kernel32), as MMTTimer and QueueTimer pass them.
    internal enum TimerEventType : uint { TIME_ONESHOT = 0, TIME_PERIODIC = 1 }

    internal enum TimerEventCallback : uint { TIME_CALLBACK_FUNCTION = 0 }

    internal enum TimerQueueExecution : uint { WT_EXECUTEINTIMERTHREAD = 0x20 }

    internal enum TimerQueueOptions : uint { WT_EXECUTELONGFUNCTION = 0x10 }
}
