using System;

namespace Bravevia.Phoenix.MotionControl.BusServo
{
    /// <summary>
    /// Forwards each call, together with Handle, to the matching NativeMethods entry and returns
    /// its result unchanged; Handle starts as IntPtr.Zero and is passed on with no check.
    /// </summary>
    internal class M2YasAdjNative
    {
        public IntPtr Handle = IntPtr.Zero;

        public bool StartAdj(ref AdjParam adjParam) 
        {
            return NativeMethods.M2YasAdj_StartAdj(Handle, ref adjParam);
        }

        public bool AbortAdj() 
        {
            return NativeMethods.M2YasAdj_AbortAdj(Handle);
        }

        public bool OnSlaveLost() 
        {
            return NativeMethods.M2YasAdj_OnSlaveLost(Handle);
        }

        public AdjState GetAdjState() 
        {
            return NativeMethods.M2YasAdj_GetAdjState(Handle);
        }

        public AdjErrorCode GetErrorCode() 
        {
            return NativeMethods.M2YasAdj_GetErrorCode(Handle);
        }

    }
}
