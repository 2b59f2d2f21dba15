using System;
using System.Runtime.InteropServices;

namespace Packup.Library
{
    /// <summary>
    /// user32 and shell32 calls (Windows only).
    /// </summary>
    internal static class NativeMethods
    {
        [DllImport("user32.dll")]
        internal static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        internal static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll")]
        internal static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int uFlags);

        [DllImport("user32.dll")]
        internal static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Returns a PIDL that must be released with ILFree, or null when the path cannot be
        /// parsed.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        internal static extern IntPtr ILCreateFromPathW(string pszPath);

        [DllImport("shell32.dll")]
        internal static extern void ILFree(IntPtr pidl);

        /// <summary>
        /// Opens an Explorer window on pidlFolder with the cidl child PIDLs of apidl selected;
        /// returns an HRESULT, 0 on success.
        /// </summary>
        [DllImport("shell32.dll")]
        internal static extern int SHOpenFolderAndSelectItems(IntPtr pidlFolder, uint cidl, IntPtr apidl, uint dwFlags);
    }
}
