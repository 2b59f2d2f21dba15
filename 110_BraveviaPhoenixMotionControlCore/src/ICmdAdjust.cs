/*
 * Lets a hook rewrite the axis commands in place through a pointer, either as a managed method or
 * as a native cdecl function pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace Bravevia.Phoenix.MotionControl.Core
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void AdjustNccmdDelg(NCCMD_MCC* cmd, int numofaxis);
    public interface ICmdAdjust
    {
        unsafe void Adjust(NCCMD_MCC* cmd, int numofaxis);
    }

    public interface ICmdAdjustEx
    {
        IntPtr Adjust { get; }
    }
}
