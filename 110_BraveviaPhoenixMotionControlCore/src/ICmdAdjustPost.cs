/*
 * Same hook shape as the pre-adjust one, but over PX_NCCMD commands; the Ex form exposes a native
 * cdecl pointer instead.
 */
using System;
using System.Runtime.InteropServices;

namespace Bravevia.Phoenix.MotionControl.Core
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void AdjustNccmdPostDelg(PX_NCCMD* cmd, int numofaxis);
    public interface ICmdAdjustPost
    {
        unsafe void Adjust(PX_NCCMD* cmd, int numofaxis);
    }

    public interface ICmdAdjustPostEx
    {
        IntPtr Adjust { get; }
    }
}
