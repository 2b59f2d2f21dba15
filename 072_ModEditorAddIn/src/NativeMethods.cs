/*
 * Declares the user32 calls and constants needed to read a window's screen rectangle and to move
 * it in the z-order. SetWindowPos takes one of the HWND_ values as the insert-after handle,
 * together with TOPMOST_FLAGS, so that only the stacking changes.
 */
using System;
using System.Runtime.InteropServices;

namespace ModEditor.AddIn
{
    /// <summary>
    /// user32 window placement calls (CommonPopup keeps its popup above or below other windows).
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// HWND_TOPMOST and HWND_NOTOPMOST move a window into or out of the always-on-top band;
        /// HWND_TOP and HWND_BOTTOM place it at the top or bottom of its band.
        /// </summary>
        internal static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        internal static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);
        internal static readonly IntPtr HWND_TOP = IntPtr.Zero;
        internal static readonly IntPtr HWND_BOTTOM = new IntPtr(1);

        internal const uint SWP_NOSIZE = 0x0001;
        internal const uint SWP_NOMOVE = 0x0002;
        internal const uint SWP_NOACTIVATE = 0x0010;
        /// <summary>Changes only the z-order: no move, no resize, no activation.</summary>
        internal const uint TOPMOST_FLAGS = SWP_NOACTIVATE | SWP_NOMOVE | SWP_NOSIZE;

        [StructLayout(LayoutKind.Sequential)]
        internal struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint uFlags);
    }
}
