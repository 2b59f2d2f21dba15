/*
 * Declares P/Invoke entry points into a native "Jalnevan" library (item read and complete), user32
 * window calls, winmm multimedia timers, kernel32 timer queues, tick and performance counters,
 * thread times, events and file moves, and dbghelp minidump writing. The static constructor sets
 * the timer constants before the class is first used.
 */
using System;
using System.Web;
using System.Security;
using System.Resources;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

namespace Bravevia.Phoenix.Framework.PInvoke
{
    static partial class NativeMethods
    {
        /// <summary>
        /// Sequential layout with Pack 4 fixes the field offsets that MiniDumpWriteDump reads.
        /// MarshalAs Bool sends ClientPointers as a 4-byte Win32 BOOL.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct MiniDumpExceptionInformation
        {
            public uint ThreadId;

            public IntPtr ExceptionPointers;

            [MarshalAs(UnmanagedType.Bool)]
            public bool ClientPointers;
        }

        /// <summary>
        /// Two uints in declaration order, 8 bytes in all. That size is the value timeGetDevCaps
        /// expects as cbtc.
        /// </summary>
        internal struct TIMECAPS
        {
            public uint wPeriodMin;

            public uint wPeriodMax;
        }

        /// <summary>
        /// These are static fields rather than constants, and the static constructor assigns them.
        /// Used as timeSetEvent fuEvent flags, the two ORed together give 0 | 1 = 1.
        /// </summary>
        internal static uint TIME_CALLBACK_FUNCTION;

        internal static uint TIME_PERIODIC;

        /// <summary>
        /// Default Flags for CreateTimerQueueTimer. Unless a caller passes other flags, callbacks
        /// run on the timer thread itself, so a long callback delays the other timers in that
        /// queue.
        /// </summary>
        internal const uint WT_EXECUTEINTIMERTHREAD = 0x00000020;

        /// <summary>
        /// The winmm success result, set to zero in the static constructor, returned by calls such
        /// as timeBeginPeriod and timeGetDevCaps.
        /// </summary>
        internal static int TIMERR_NOERROR;

        static NativeMethods()
        {
            TIME_CALLBACK_FUNCTION = 0;
            TIME_PERIODIC = 1;
            TIMERR_NOERROR = 0;
            // Registers the search path for the "Jalnevan" library before any of its entry points
            // below is first called, so the loader can find it.
            DynamicLibraryPath.RegisterPathForDll("Jalnevan");
        }

        /// <summary>
        /// Cdecl must match how the native library exports its functions, or the stack is left
        /// unbalanced after each call.
        /// </summary>
        [DllImport("Jalnevan", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr ReadItem(int nTimeout_);

        /// <summary>
        /// A bool return is marshalled as a 4-byte BOOL by default.
        /// </summary>
        [DllImport("Jalnevan", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CompleteItem(IntPtr pItem_);

        [DllImport("user32")]
        internal static extern bool ReleaseCapture();

        [DllImport("user32")]
        internal static extern System.IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("Winmm")]
        internal static extern int timeGetDevCaps(out TIMECAPS ptc, int cbtc);

        /// <summary>
        /// Each timeBeginPeriod call is to be matched by a timeEndPeriod call with the same
        /// resolution value.
        /// </summary>
        [DllImport("Winmm")]
        internal static extern int timeBeginPeriod(uint timerRes);

        /// <summary>
        /// Native code calls the TimeProc delegate, so the caller must keep it referenced while the
        /// event is alive, or the garbage collector may reclaim it. A return of 0 means no event
        /// was created.
        /// </summary>
        [DllImport("Winmm")]
        internal static extern int timeSetEvent(uint delay, uint resolution, TimeProc timeProc, int user, uint fuEvent);

        [DllImport("Winmm")]
        internal static extern int timeEndPeriod(uint timerRes);

        [DllImport("Winmm")]
        internal static extern int timeKillEvent(int timeId);

        [DllImport("kernel32")]
        internal static extern IntPtr CreateTimerQueue();

        /// <summary>
        /// The WaitOrTimerDelegate follows the same rule: it stays referenced until the timer is
        /// deleted.
        /// </summary>
        [DllImport("kernel32")]
        internal static extern bool CreateTimerQueueTimer(out IntPtr newTimer, IntPtr timerQueue,
            WaitOrTimerDelegate callback, IntPtr Parameter, uint dueTime, uint period, uint Flags = WT_EXECUTEINTIMERTHREAD);

        [DllImport("kernel32")]
        internal static extern bool ChangeTimerQueueTimer(IntPtr timerQueue, IntPtr timer, uint dueTime, uint period);

        /// <summary>
        /// completionEvent -1 is INVALID_HANDLE_VALUE, which makes the delete wait for running
        /// callbacks to finish. It therefore must not be called from inside one of those callbacks.
        /// </summary>
        [DllImport("kernel32")]
        internal static extern bool DeleteTimerQueueTimer(IntPtr timerQueue, IntPtr timer, int completionEvent = -1);

        [DllImport("kernel32")]
        internal static extern bool DeleteTimerQueueEx(IntPtr timerQueue, int completionEvent = -1);

        /// <summary>
        /// This overload passes exception information by reference. The overload below takes an
        /// IntPtr, so IntPtr.Zero can be passed when there is no exception. SetLastError lets
        /// Marshal.GetLastWin32Error report a failure.
        /// </summary>
        [DllImport("dbghelp", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        internal static extern bool MiniDumpWriteDump(IntPtr hProcess, uint processId, SafeHandle hFile,
            uint dumpType, ref MiniDumpExceptionInformation expParam, IntPtr userStreamParam, IntPtr callbackParam);

        [DllImport("dbghelp", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        internal static extern bool MiniDumpWriteDump(IntPtr hProcess, uint processId, SafeHandle hFile,
            uint dumpType, IntPtr expParam, IntPtr userStreamParam, IntPtr callbackParam);

        /// <summary>
        /// Returns a pseudo-handle that refers to the calling thread only. It is not valid on any
        /// other thread.
        /// </summary>
        [DllImport("kernel32")]
        internal static extern IntPtr GetCurrentThread();

        [DllImport("kernel32")]
        internal static extern uint GetCurrentThreadId();

        [DllImport("kernel32")]
        internal static extern uint GetCurrentProcessId();

        /// <summary>
        /// The 32-bit millisecond count wraps after 2^32 ms, about 49.7 days. GetTickCount64 below
        /// does not wrap in practice.
        /// </summary>
        [DllImport("kernel32")]
        internal static extern uint GetTickCount();

        [DllImport("kernel32")]
        internal static extern ulong GetTickCount64();

        /// <summary>
        /// Times are FILETIME values in 100-nanosecond units held in longs. For example, 10,000,000
        /// equals one second of kernel or user time.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        internal static extern bool GetThreadTimes(IntPtr hThread,
            out long lpCreationTime, out long lpExitTime, out long lpKernelTime, out long lpUserTime);

        [DllImport("kernel32")]
        internal static extern bool QueryPerformanceCounter(out long lpPerformanceCount);

        /// <summary>
        /// Elapsed seconds are the difference of two counter readings divided by this frequency.
        /// For example, 30,000,000 ticks at 10,000,000 per second is 3 seconds.
        /// </summary>
        [DllImport("kernel32")]
        internal static extern bool QueryPerformanceFrequency(out long lpPerformanceFrequency);

        /// <summary>
        /// Returns a nonzero int on success, not a marshalled bool.
        /// </summary>
        [DllImport(dllName: "kernel32", EntryPoint = "ResetEvent", CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        internal static extern int ResetEvent([In] IntPtr handle);

        [DllImport(dllName: "kernel32", EntryPoint = "SetEvent", CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        internal static extern int SetEvent([In] IntPtr handle);


        /// <summary>
        /// SetLastError allows Marshal.GetLastWin32Error to give the cause after a false return.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern bool MoveFileEx([In] string lpExistingFileName, [In] string lpNewFileName, [In] MoveFileFlags dwFlags);
    }
}
