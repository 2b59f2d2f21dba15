/*
 * Declares P/Invoke entry points into kernel32 for creating, signalling, resetting, waiting on and
 * closing Win32 event handles, and the C runtime memcpy for raw copies between unmanaged pointers.
 */
using System;
using System.Runtime.InteropServices;
namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    internal class SafeNativeMethods
    {
        [DllImport("kernel32", CharSet = System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int SetEvent([System.Runtime.InteropServices.In] IntPtr handle);
        /// <summary>
        /// The returned handle must be released with CloseHandle; bManualReset picks whether a
        /// signalled event stays set until ResetEvent is called.
        /// </summary>
        [DllImport("kernel32", CharSet = System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern IntPtr CreateEvent(IntPtr lpEventAttributes, bool bManualReset, bool bInitialState, string lpName);
        [DllImport("kernel32", CharSet = System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern bool CloseHandle(IntPtr hObject);
        [DllImport("kernel32", CharSet = System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern bool ResetEvent([System.Runtime.InteropServices.In] IntPtr handle);
        /// <summary>
        /// The return value is the wait outcome code, dwMilliseconds bounds the block, and
        /// SetLastError makes failures readable through Marshal.GetLastWin32Error.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
        public static extern uint WaitForSingleObject(IntPtr hHandle, uint dwMilliseconds);
        /// <summary>
        ///Copy
        /// </summary>
        /// <remarks>
        /// std::memcpy(destination, source, count);
        ///</remarks>
        [System.Runtime.InteropServices.DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern IntPtr memcpy(IntPtr dest, IntPtr src, int size);
    }
}
