using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Diagnosis.PInvoke;

namespace Diagnosis
{
    public class KeyboardHookEventArgs : EventArgs
    {
        public Keys Key { get; set; }
        public bool isLCtrlPressed { get; set; }
        public bool isLShiftPressed { get; set; }
    }

    /// <summary>A low-level keyboard hook (Windows): raises KeyDownEvent with the left Ctrl/Shift states.</summary>
    public class KeyboardHook : IDisposable
    {
        public delegate void KeyDownEventDelegate(KeyboardHookEventArgs e);

        public event KeyDownEventDelegate KeyDownEvent;

        private readonly NativeMethods.LowLevelKeyboardProc proc;
        private IntPtr hook;

        public KeyboardHook()
        {
            proc = HookProc;
            using (var module = Process.GetCurrentProcess().MainModule)
            {
                hook = NativeMethods.SetWindowsHookEx(NativeMethods.WH_KEYBOARD_LL, proc, NativeMethods.GetModuleHandle(module.ModuleName), 0);
            }
        }

        private IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            if (nCode >= 0 && (wParam == (IntPtr)WindowsMessage.WM_KEYDOWN || wParam == (IntPtr)WindowsMessage.WM_SYSKEYDOWN))
            {
                KeyDownEvent?.Invoke(new KeyboardHookEventArgs
                {
                    Key = (Keys)Marshal.ReadInt32(lParam),
                    isLCtrlPressed = NativeMethods.GetKeyState((int)Keys.LControlKey) < 0,
                    isLShiftPressed = NativeMethods.GetKeyState((int)Keys.LShiftKey) < 0,
                });
            }
            return NativeMethods.CallNextHookEx(hook, nCode, wParam, lParam);
        }

        public void StopHook()
        {
            if (hook != IntPtr.Zero)
            {
                NativeMethods.UnhookWindowsHookEx(hook);
                hook = IntPtr.Zero;
            }
        }

        public void Dispose()
        {
            StopHook();
        }
    }

    /// <summary>A G member that may not be read (thrown by accessors of forbidden members).</summary>
    public class GetForbidException : Exception
    {
        public GetForbidException(string message = null) : base(message) { }
    }
}
