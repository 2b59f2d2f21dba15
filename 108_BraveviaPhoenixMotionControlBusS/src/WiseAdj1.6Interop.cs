/*
 * Holds two thin wrappers over native handles: M2WiseAdjNative runs and queries an adjust run, and
 * M2WiseRegNative handles registration queries, each passing its handle as the first argument of a
 * NativeMethods call. The adjust wrapper's Handle is a public field that starts at zero and is
 * assigned from outside, while the register wrapper takes its handle once, in the constructor.
 * Results come back as return values or through ref parameters, and no managed state is kept
 * beyond the handle.
 */
using System;
using System.Runtime.InteropServices;

namespace Bravevia.Phoenix.MotionControl.BusServo
{
    class M2WiseAdjNative
    {
        public nint Handle = IntPtr.Zero;

        // 启动调谐
        public bool Start(ref WiseAdj.AdjParam adjParam)
        {
            // adjParam goes by reference, so any field the native side writes is seen in the
            // caller's struct after the call.
            return NativeMethods.M2WiseAdj_Start(Handle, ref adjParam);
        }

        /// <summary>
        /// 在调谐异常情况下使用 如:超时、动力线异常
        /// </summary>
        public void StopWhenAbnormal()
        {
            NativeMethods.M2WiseAdj_StopWhenAbnormal(Handle);
        }

        /// <summary>
        /// 调谐之后，减速停止
        /// </summary>
        public void StopWhenNormal()
        {
            NativeMethods.M2WiseAdj_StopWhenNormal(Handle);
        }

        /// <summary>
        /// 在调谐停止过程中，判断调谐是否结束：轴为减速停止状态
        /// </summary>
        public bool OnAdjEnd()
        {
            return NativeMethods.M2WiseAdj_OnAdjEnd(Handle);
        }

        public void OnSlaveLost() 
        {
            NativeMethods.M2WiseAdj_OnSlaveLost(Handle);
        }

        public AdjState GetState() 
        {
            return NativeMethods.M2WiseAdj_GetState(Handle);
        }

        public AdjErrorCode GetErrorCode()
        {
            return NativeMethods.M2WiseAdj_GetErrorCode(Handle);
        }

        public int GetInertia()
        { 
            return NativeMethods.M2WiseAdj_GetInertia(Handle);
        }

        public int GetLoad() 
        {
            return NativeMethods.M2WiseAdj_GetLoad(Handle);
        }

        public int GetFriction()
        {
            return NativeMethods.M2WiseAdj_GetFriction(Handle);
        }

        public int GetFrequence()
        {
            return NativeMethods.M2WiseAdj_GetFrequence(Handle);
        }

        public void AddParam(nint param) 
        {
            NativeMethods.M2WiseAdj_AddParam(Handle, param);
        }

        /// <summary>
        /// ReleaseParams takes no argument, so it acts on the handle as a whole rather than on one
        /// pointer that was passed to AddParam.
        /// </summary>
        public void ReleaseParams() 
        {
            NativeMethods.M2WiseAdj_ReleaseParams(Handle);
        }

        public void SaveParam_PRM_WR() 
        {
            NativeMethods.M2WiseAdj_SaveParam_PRM_WR(Handle);
        }

        public void SaveParam_PPRM_WR() 
        {
            NativeMethods.M2WiseAdj_SaveParam_PPRM_WR(Handle);
        }

        public void RefreshValue() 
        {
            NativeMethods.M2WiseAdj_RefreshValue(Handle);
        }

        public bool GetParamValue(nint param, ref int value) 
        {
            // value is passed by reference and carries the output; the bool is the native call's
            // result.
            return NativeMethods.M2WiseAdj_GetParamValue(Handle, param, ref value);
        }

        public void SetParamValue(nint param,int value)
        {
            NativeMethods.M2WiseAdj_SetParamValue(Handle, param, value);
        }

        public void SetParamReadyHook(ParamReadyHook hook, nint data)
        { 
            // Only a raw function pointer reaches native code, and that pointer does not keep hook
            // alive, so the caller holds a reference to the delegate for as long as the hook stays
            // set, up to ReleaseHook.
            nint cb = Marshal.GetFunctionPointerForDelegate(hook);
            NativeMethods.M2WiseAdj_SetParamReadyHook(Handle, cb, data);
        }

        public void ReleaseHook() 
        {
            NativeMethods.M2WiseAdj_ReleaseHook(Handle);
        }
    }

    class M2WiseRegNative
    {
         readonly nint handle = IntPtr.Zero;
        public M2WiseRegNative(nint registerPtr)
        {
            handle=registerPtr;
        }

        public bool RefreshInfo() 
        {
            return NativeMethods.M2WiseReg_RefreshInfo(handle);
        }

        public RigisterState GetRefreshState() 
        {
            return NativeMethods.M2WiseReg_GetRefreshState(handle);
        }

        /// <summary>
        /// The overload is chosen by the type of customerAddr: a ushort selects M2WiseReg_Register
        /// and a uint selects M2WiseReg_RegisterEx. An int constant that fits, such as 16, picks
        /// this ushort form, since ushort converts to uint.
        /// </summary>
        public bool Register(int remain, ushort customerAddr) 
        {
            return NativeMethods.M2WiseReg_Register(handle,remain, customerAddr);
        }

        public bool Register(int remain, uint customerAddr) 
        {
            return NativeMethods.M2WiseReg_RegisterEx(handle, remain, customerAddr);
        }

        public RigisterState GetRigisterState()
        {
            return NativeMethods.M2WiseReg_GetRigisterState(handle);
        }

        public bool GetRemainTime(ref int remainTime)
        {
            // remainTime is filled through the ref; the bool is the native call's result.
            return NativeMethods.M2WiseReg_GetRemainTime(handle, ref remainTime);
        }

        public nint GetFirmwareInfo() 
        {
            return NativeMethods.M2WiseReg_GetFirmwareInfo(handle);
        }
    }
}
