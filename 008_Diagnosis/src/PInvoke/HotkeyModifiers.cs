/*
 * Bit flags for hotkey modifier keys with the Win32 values; combined members are bitwise ORs, so
 * MOD_ALT_CONTROL is 1 | 2 = 3.
 */
using System;

namespace Diagnosis.PInvoke
{
    [Flags]
    internal enum HotkeyModifiers
    {
        MOD_ALT = 0x0001,
        MOD_CONTROL = 0x0002,
        MOD_ALT_CONTROL = MOD_ALT | MOD_CONTROL,

        MOD_SHIFT = 0x0004,
        MOD_ALT_SHIFT = MOD_ALT | MOD_SHIFT,
        MOD_CONTROL_SHIFT = MOD_CONTROL | MOD_SHIFT,
        MOD_ALT_CONTROL_SHIFT = MOD_ALT | MOD_CONTROL | MOD_SHIFT,
        MOD_WIN = 0x0008
    }
}
