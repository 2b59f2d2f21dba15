using System;
using System.Runtime.InteropServices;

namespace PackUp
{
    /// <summary>
    /// user32 calls (Windows only).
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// nCmdShow takes the Win32 SW_ values; the Async form returns without waiting for the
        /// window's thread to act.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);
    }
}
