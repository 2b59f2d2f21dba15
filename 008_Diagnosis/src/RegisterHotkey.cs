/*
 * Registers system-wide hotkeys on a WPF window and routes WM_HOTKEY messages to callbacks by
 * hotkey id. Ids start from an atom obtained for a random GUID string and increase by one per
 * registration. Register hooks the window's message source and stores the callback only when the
 * native registration succeeds. Unregister releases every id mapped to a given callback.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using Diagnosis.PInvoke;
using Bravevia.Phoenix.LogService;

namespace Diagnosis
{
    class RegisterHotkey
    {
        public delegate void HotkeyCallBackEventHandler();

        /// <summary>
        /// The starting id is the atom returned for a fresh GUID string, so it differs between
        /// runs. Each Register takes the current value and then increments it.
        /// </summary>
        static int keyId = NativeMethods.GlobalAddAtom(Guid.NewGuid().ToString());

        /// <summary>
        /// Maps each registered hotkey id to its callback. It is shared by every window that calls
        /// Register.
        /// </summary>
        static Dictionary<int, HotkeyCallBackEventHandler> hotkeyList = new Dictionary<int, HotkeyCallBackEventHandler>();

        public static void Register(Window window, HotkeyModifiers fsModifiers, Key key, HotkeyCallBackEventHandler callBack)
        {
            // The window must already have an HWND. Otherwise there is no HwndSource to hook.
            IntPtr hWnd = new WindowInteropHelper(window).Handle;
            HwndSource.FromHwnd(hWnd).AddHook(new HwndSourceHook(WndProc));

            // Despite its name, this holds the hotkey id, not the modifier flags. If keyId is 100,
            // this call uses 100 and the next uses 101.
            int modifiers = keyId++;
            uint vk = (uint)KeyInterop.VirtualKeyFromKey(key);
            if (NativeMethods.RegisterHotKey(hWnd, modifiers, fsModifiers, vk))
            {
                hotkeyList[modifiers] = callBack;
            }
            else
            {
                Log.Warning("Register hotkey failed.");
            }
        }

        private static IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == (int)(WindowsMessage.WM_HOTKEY))
            {
                // For WM_HOTKEY, wParam carries the id that was passed to RegisterHotKey.
                int id = wParam.ToInt32();
                HotkeyCallBackEventHandler callBack;
                if (hotkeyList.TryGetValue(id, out callBack))
                {
                    callBack();
                    handled = true;
                }
            }
            // Messages with an unknown id are left unhandled so other hooks can still see them.
            return IntPtr.Zero;
        }

        public static void Unregister(Window window, HotkeyCallBackEventHandler callBack)
        {
            IntPtr hWnd = new WindowInteropHelper(window).Handle;
            // Callbacks are compared by delegate equality, so every id registered with an equal
            // delegate is released. The entries themselves stay in hotkeyList.
            foreach (var kvp in hotkeyList)
            {
                if (kvp.Value == callBack)
                {
                    NativeMethods.UnregisterHotKey(hWnd, kvp.Key);
                    NativeMethods.GlobalDeleteAtom((ushort)kvp.Key);
                }
            }
        }
    }
}
