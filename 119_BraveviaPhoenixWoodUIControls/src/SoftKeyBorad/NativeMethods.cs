/*
 * Imports the Win32 keybd_event function from user32.dll under the name SendKey, which synthesizes
 * a keystroke from code.
 */
using System;
using System.Runtime.InteropServices;

namespace Bravevia.Phoenix.Wood.UI.Controls.SoftKeyBorad
{
    public static class NativeMethods
    {
        [DllImport("user32.dll", EntryPoint = "keybd_event", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern void SendKey(byte code, byte scan, uint flag, UIntPtr extraInfo);
    }
}
