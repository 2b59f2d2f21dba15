/*
 * Declares the managed entry points into the native BusServo library and holds no logic of its
 * own. Each method is an extern binding that the runtime resolves from the DLL and marshals
 * according to the attributes shown. The using aliases give native C types readable names but
 * compile to plain Int32, UInt16, IntPtr, Boolean and Byte, so an IntPtr and a
 * ValueType_ModuleHandle are interchangeable. Manager_GetInstance is the only function that takes
 * no handle. Every other function takes an opaque handle first, and several return further handles
 * of the same type that can be passed to other bindings. Text, buffers and callbacks cross the
 * boundary only as raw pointers or arrays, so allocation, decoding and lifetime stay with the
 * callers.
 */
using System;
using System.Runtime.InteropServices;

using ValueType_NumLong = System.Int32;
using ValueType_NumIndex = System.Int32;
using ValueType_NumShort = System.UInt16;

using ValueType_FifoEntry = System.IntPtr;
using ValueType_ModuleHandle = System.IntPtr;
using ValueType_ParamPtr = System.IntPtr;
using ValueType_HookPtr = System.IntPtr;
using ValueType_VelocityConversion = System.Int32;
using ValueType_StringPtr = System.IntPtr;
using ValueType_String = System.String;
using ValueType_Bool = System.Boolean;
using ValueType_GeneralFn = System.IntPtr;
using ValueType_GeneralData = System.IntPtr;
using ValueType_ComType = System.Byte;
using ValueType_ParamId = System.Int32;

using ValueType_ParamControl = System.UInt32;

namespace Bravevia.Phoenix.MotionControl.BusServo
{
    using Bravevia.Phoenix.Log;
    using Bravevia.Phoenix.MotionControl.Core;

    /// <summary>
    /// Holds only extern declarations and one constant, so no state is kept on the managed side.
    /// Whatever state these calls share lives in the native library behind the handles.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// The library is resolved when a binding is first called, not when the class loads. If the
        /// DLL is missing that call throws DllNotFoundException, and a missing export throws
        /// EntryPointNotFoundException for that method alone. Cdecl makes the caller clean the
        /// stack, which matters on 32-bit processes. BestFitMapping only affects strings the
        /// marshaller converts, and every text argument and result here is a raw IntPtr.
        /// M2WiseAdj_Start takes WiseAdj.AdjParam by reference, a differently named type from the
        /// AdjParam used by M2YasAdj_StartAdj. Each struct must match its native layout.
        /// </summary>
        const string Dll = "BusServo.dll";

        // WiseAdj.h

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool M2WiseAdj_Start(IntPtr handle, ref WiseAdj.AdjParam param);

        /// <summary>
        /// This and the other void members of the WiseAdj group report nothing back. Any outcome
        /// can be read afterwards through M2WiseAdj_GetState or M2WiseAdj_GetErrorCode.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern void M2WiseAdj_StopWhenAbnormal(IntPtr handle);

        /// <summary>
        /// Same signature as StopWhenAbnormal. Which stop is requested is decided only by which
        /// export is called.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern void M2WiseAdj_StopWhenNormal(IntPtr handle);

        /// <summary>
        /// UnmanagedType.I1 reads a one-byte bool. A returned byte of 0 becomes false and any other
        /// value, for example 1 or 255, becomes true.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool M2WiseAdj_OnAdjEnd(IntPtr handle);

        /// <summary>
        /// Takes only the handle and returns nothing. The YasAdj counterpart further down returns a
        /// bool instead.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern void M2WiseAdj_OnSlaveLost(IntPtr handle);

        /// <summary>
        /// Enums are marshalled as their underlying integer type. AdjState's declared underlying
        /// type must therefore match the width the native function returns, or the value arrives
        /// truncated or padded.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern AdjState M2WiseAdj_GetState(IntPtr handle);

        /// <summary>
        /// Same enum rule as GetState applies to AdjErrorCode.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern AdjErrorCode M2WiseAdj_GetErrorCode(IntPtr handle);

        /// <summary>
        /// This reading and the next three come back as plain 32-bit ints with no status flag
        /// beside them. GetState and GetErrorCode are the group's separate indicators.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern int M2WiseAdj_GetInertia(IntPtr handle);

        /// <summary>
        /// Plain Int32 result with no success flag.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern int M2WiseAdj_GetLoad(IntPtr handle);

        /// <summary>
        /// Plain Int32 result with no success flag.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern int M2WiseAdj_GetFriction(IntPtr handle);

        /// <summary>
        /// Plain Int32 result with no success flag.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern int M2WiseAdj_GetFrequence(IntPtr handle);

        /// <summary>
        /// The param argument has the same raw pointer type that Param_GetFirstParam and
        /// Param_GetNextParam return. The marshaller passes it through unchanged.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern void M2WiseAdj_AddParam(IntPtr handle, IntPtr param);

        /// <summary>
        /// Takes only the handle and returns nothing, so any collection it clears is held natively.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern void M2WiseAdj_ReleaseParams(IntPtr handle);

        /// <summary>
        /// Void, so success of the save is not reported here.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern void M2WiseAdj_SaveParam_PRM_WR(IntPtr handle);

        /// <summary>
        /// Same shape as SaveParam_PRM_WR. Only the export name differs.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern void M2WiseAdj_SaveParam_PPRM_WR(IntPtr handle);

        /// <summary>
        /// Void. Any values it refreshes are read afterwards through GetParamValue.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern void M2WiseAdj_RefreshValue(IntPtr handle);

        /// <summary>
        /// value is passed by reference, so native code gets its address and may write into it. The
        /// one-byte bool comes back separately. On a false return the int still holds whatever the
        /// native side left there, possibly the caller's initial value.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool M2WiseAdj_GetParamValue(IntPtr handle, IntPtr param, ref ValueType_NumLong value);

        /// <summary>
        /// Unlike the Param group's setters, this one returns nothing, so a rejected value is not
        /// visible at this layer.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern void M2WiseAdj_SetParamValue(IntPtr handle, IntPtr param, ValueType_NumLong value);

        /// <summary>
        /// hook is a raw function pointer. If it comes from Marshal.GetFunctionPointerForDelegate,
        /// the runtime keeps no reference to the delegate, so the caller must keep it reachable.
        /// The delegate type's calling convention must also match how native code calls it. data is
        /// a second raw pointer passed through untouched.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern void M2WiseAdj_SetParamReadyHook(IntPtr handle, IntPtr hook, IntPtr data);

        /// <summary>
        /// Any delegate behind a pointer given to SetParamReadyHook should stay reachable at least
        /// until this has been called.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern void M2WiseAdj_ReleaseHook(IntPtr handle);

        // WiseAdj.h

        // WiseReg.h

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool M2WiseReg_RefreshInfo(IntPtr handle);

        /// <summary>
        /// Returns the same RigisterState enum as GetRigisterState, so one enum covers both refresh
        /// and registration progress. RefreshInfo, declared just above, reports only a bool.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern RigisterState M2WiseReg_GetRefreshState(IntPtr handle);

        /// <summary>
        /// customerAddr is a UInt16, so it covers 0 to 65535. A value such as 70000 fits only
        /// RegisterEx's uint. Casting 70000 to ushort for this call would send 4464 (70000 −
        /// 65536).
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool M2WiseReg_Register(IntPtr handle, ValueType_NumLong remain, ValueType_NumShort customerAddr);

        /// <summary>
        /// Same as Register but with a 32-bit unsigned customerAddr. remain is a signed Int32 in
        /// both.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool M2WiseReg_RegisterEx(IntPtr handle, ValueType_NumLong remain, uint customerAddr);

        /// <summary>
        /// Same RigisterState enum as GetRefreshState. Its underlying type must match the native
        /// return width.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern RigisterState M2WiseReg_GetRigisterState(IntPtr handle);

        /// <summary>
        /// remainTime is written through the reference. The bool return is a separate one-byte
        /// value.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool M2WiseReg_GetRemainTime(IntPtr handle, ref ValueType_NumLong remainTime);

        /// <summary>
        /// Returned as a raw pointer, so the marshaller neither copies nor frees the native buffer.
        /// Callers decode it themselves, for example with Marshal.PtrToStringAnsi, which turns a
        /// zero pointer into null.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern ValueType_StringPtr M2WiseReg_GetFirmwareInfo(IntPtr handle);

        // WiseReg.h

        // Adj.h

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool M2YasAdj_StartAdj(IntPtr handle, ref AdjParam adjParam);

        /// <summary>
        /// One-byte bool result, as for StartAdj declared above.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool M2YasAdj_AbortAdj(IntPtr handle);

        /// <summary>
        /// Unlike M2WiseAdj_OnSlaveLost, this variant returns a one-byte bool.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool M2YasAdj_OnSlaveLost(IntPtr handle);

        /// <summary>
        /// Both tuning families return the same AdjState and AdjErrorCode enum types, so callers
        /// can handle their progress with one set of values.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern AdjState M2YasAdj_GetAdjState(IntPtr handle);

        /// <summary>
        /// Same AdjErrorCode enum as M2WiseAdj_GetErrorCode.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern AdjErrorCode M2YasAdj_GetErrorCode(IntPtr handle);

        // Adj.h

        // Alert.h

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern ServoAlertLibraryLoadResult Alert_GetOpenFileState(IntPtr handle);

        /// <summary>
        /// One call yields two outputs: a raw text pointer as the return value and an Int32 written
        /// through line. The load result itself comes from Alert_GetOpenFileState, declared just
        /// above, as a ServoAlertLibraryLoadResult enum.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern ValueType_StringPtr Alert_GetErrorLine(IntPtr handle, ref ValueType_NumLong line);

        /// <summary>
        /// Raw pointer that the caller decodes. It is not freed by the marshaller.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern ValueType_StringPtr Alert_GetAlertID(IntPtr handle);

        /// <summary>
        /// Raw pointer that the caller decodes. It is not freed by the marshaller.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern ValueType_StringPtr Alert_GetAlertInfo(IntPtr handle);

        /// <summary>
        /// Returns the same kind of raw pointer as GetAlertInfo. Because no decoding happens here,
        /// the caller picks the decoder, for example Marshal.PtrToStringUTF8.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern ValueType_StringPtr Alert_GetAlertInfoUTF8(IntPtr handle);

        // Alert.h

        // Comm.h

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern ValueType_NumLong Comm_GetSlaveID(ValueType_ModuleHandle handle);

        /// <summary>
        /// Raw text pointer, decoded by the caller.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern ValueType_StringPtr Comm_GetServoModel(ValueType_ModuleHandle handle);

        /// <summary>
        /// Raw text pointer, decoded by the caller.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern ValueType_StringPtr Comm_GetMotorModel(ValueType_ModuleHandle handle);

        /// <summary>
        /// Takes a module handle, separate from Manager_IsConnected, which is asked through the
        /// manager's handle.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Comm_IsConnected(ValueType_ModuleHandle handle);

        /// <summary>
        /// MotionMode goes out by value as its underlying integer, and GetMotionMode returns the
        /// same enum type.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Comm_SetMotionMode(ValueType_ModuleHandle handle, MotionMode mode);

        /// <summary>
        /// Same enum width rule as the setter.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern MotionMode Comm_GetMotionMode(ValueType_ModuleHandle handle);

        /// <summary>
        /// on is a System.Boolean with no MarshalAs, so by default it goes out as a four-byte Win32
        /// BOOL (0 or 1). The result comes back as a one-byte bool. The same default applies to
        /// every other bool parameter in this file.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Comm_SetSVMod(ValueType_ModuleHandle handle, ValueType_Bool on);

        /// <summary>
        /// posingSpeed is unsigned, while posingAngle is signed, so negative angles pass through
        /// unchanged. PosingMethod travels as its underlying integer.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Comm_SetPosingParam(ValueType_ModuleHandle handle, uint posingSpeed, int posingAngle, PosingMethod posingMethod);

        /// <summary>
        /// Adds three uint arguments after the V1 set. Because Acceleration, Deceleration and
        /// SingleTurnPulseNum share one type, swapping them still compiles, and only their position
        /// tells them apart.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Comm_SetPosingParamV2(ValueType_ModuleHandle handle, uint posingSpeed, int posingAngle, PosingMethod posingMethod, uint Acceleration, uint Deceleration, uint SingleTurnPulseNum);

        /// <summary>
        /// Plain Int32 result with no status flag.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern int Comm_GetPosingEncoderZero(ValueType_ModuleHandle handle);

        /// <summary>
        /// One-byte bool status flag.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Comm_IsPosingFinish(ValueType_ModuleHandle handle);

        /// <summary>
        /// One-byte bool status flag.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Comm_IsZeroSpeed(ValueType_ModuleHandle handle);

        /// <summary>
        /// One-byte bool status flag.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Comm_IsVelocityCoincidence(ValueType_ModuleHandle handle);

        /// <summary>
        /// JogParam goes by reference using its own declared layout. len is an independent Int32:
        /// nothing here ties it to Marshal.SizeOf of the struct, so the caller supplies the value
        /// the native side expects.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Comm_SetJogParam(ValueType_ModuleHandle handle, ref JogParam jogParam, ValueType_NumLong len);

        /// <summary>
        /// slot and MonitorOption are passed by value. GetMonitorData also takes a slot number.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Comm_SetMonitorOption(ValueType_ModuleHandle handle, ValueType_NumLong slot, MonitorOption monOption);

        /// <summary>
        /// Plain Int32 result with no status flag.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern int Comm_GetFeedBack(ValueType_ModuleHandle handle);

        /// <summary>
        /// Plain Int32 result with no status flag.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern int Comm_GetSendTotal(ValueType_ModuleHandle handle);

        /// <summary>
        /// Returns an Int32 for the given slot, with no flag to tell a valid reading from a
        /// default.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern int Comm_GetMonitorData(ValueType_ModuleHandle handle, ValueType_NumLong slot);

        /// <summary>
        /// All three Int32 values are passed by address, so the native side can fill each one. The
        /// parameter named denomintor is spelled as shown.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Comm_GetVelocityConversion(ValueType_ModuleHandle handle,
            ref ValueType_VelocityConversion numerator, 
            ref ValueType_VelocityConversion denomintor,
            ref ValueType_VelocityConversion constant);

        /// <summary>
        /// This flag and those that follow down to IsAbsAlarm each return a one-byte bool for the
        /// given module handle. Only the low byte is read, and any nonzero value means true.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Comm_IsSVON(ValueType_ModuleHandle handle);

        /// <summary>
        /// One-byte bool status flag.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Comm_IsBrkLoose(ValueType_ModuleHandle handle);

        /// <summary>
        /// One-byte bool status flag.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Comm_IsAlarm(ValueType_ModuleHandle handle);

        /// <summary>
        /// One-byte bool status flag.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Comm_IsWarning(ValueType_ModuleHandle handle);

        /// <summary>
        /// One-byte bool status flag.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Comm_IsPonAlarm(ValueType_ModuleHandle handle);

        /// <summary>
        /// One-byte bool status flag.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Comm_IsPonWarn(ValueType_ModuleHandle handle);

        /// <summary>
        /// One-byte bool status flag.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Comm_IsSlaveLost(ValueType_ModuleHandle handle);

        /// <summary>
        /// One-byte bool status flag.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Comm_IsAbsAlarm(ValueType_ModuleHandle handle);

        /// <summary>
        /// Plain Int32 result.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern int Comm_GetAlarmID(ValueType_ModuleHandle handle);

        // Comm.h

        // Manager.h

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern ValueType_ModuleHandle Manager_GetInstance();

        /// <summary>
        /// Takes the handle type that Manager_GetInstance, declared just above and the only
        /// parameterless entry, returns. The message is a raw pointer for the caller to decode.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern ValueType_StringPtr Manager_GetLastError(ValueType_ModuleHandle handle);

        /// <summary>
        /// The directory text goes in as a raw pointer. The caller allocates it, for example with
        /// Marshal.StringToHGlobalAnsi, chooses its encoding and frees it with the matching call.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Manager_SetWorkDir(IntPtr handle, IntPtr pszWorkDir);

        /// <summary>
        /// Same raw-pointer text convention as SetWorkDir.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Manager_SetLang(IntPtr handle, IntPtr pszLang);

        /// <summary>
        /// Plain Int32 argument; the bool result is one byte.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Manager_SetCycle(IntPtr handle, int nServoCycleUs);

        /// <summary>
        /// Same shape as SetCycle.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Manager_SetPhxCycle(IntPtr handle, int nPhxCycleUs);

        /// <summary>
        /// Both FIFO arguments are raw pointers, so the marshaller neither copies nor pins what
        /// they point at. Memory taken from managed objects has to be pinned by the caller.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Manager_SetFifo(IntPtr handle, ValueType_FifoEntry pDownFifo, ValueType_FifoEntry pUpFifo);

        /// <summary>
        /// Returns a module handle. The nOrder value has the same int type that
        /// Manager_GetServoServices takes to look a servo up again, and pszDefaultModel follows the
        /// raw-pointer text convention.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern ValueType_ModuleHandle Manager_AddServo(IntPtr handle, int nOrder, int nSlaveId, IntPtr pszDefaultModel);

        /// <summary>
        /// Returns a module handle for the given order.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern ValueType_ModuleHandle Manager_GetServoServices(IntPtr handle, int nOrder);

        /// <summary>
        /// One-byte bool result; IsInitialized reports the same state afterwards.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Manager_Initialize(IntPtr handle);

        /// <summary>
        /// Void, so teardown success is not reported. IsInitialized can be queried after it.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern void Manager_UnInitialize(IntPtr handle);

        /// <summary>
        /// One-byte bool status flag.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Manager_IsInitialized(IntPtr handle);

        /// <summary>
        /// One-byte bool result. Manager_IsConnected reads the state back.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Manager_Connect(IntPtr handle);

        /// <summary>
        /// Void counterpart of Connect.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern void Manager_Disconnect(IntPtr handle);

        /// <summary>
        /// One-byte bool status flag.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Manager_IsConnected(IntPtr handle);

        /// <summary>
        /// syncShiftTimeEnable has no MarshalAs, so it is sent as a four-byte BOOL. addrType and
        /// syncShiftTime are plain Int32 values.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Manager_SetInitConfig(IntPtr handle, int addrType, 
            bool syncShiftTimeEnable, int syncShiftTime);

        /// <summary>
        /// func is a raw function pointer. No release binding is declared for the log hook, so a
        /// delegate behind it must stay reachable for as long as the native side may call it.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern void Manager_SetLogHook(ValueType_ModuleHandle handle, IntPtr func);

        // Manager.h

        // Param.h

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern ServoParamLibraryLoadResult Param_GetOpenFileState(IntPtr handle);

        /// <summary>
        /// Same two-output shape as Alert_GetErrorLine. The load result comes from
        /// Param_GetOpenFileState, declared just above.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern ValueType_StringPtr Param_GetErrorLine(IntPtr handle, ref ValueType_NumLong line);

        /// <summary>
        /// Returns a raw parameter pointer that can be passed to the pointer-based get and set
        /// calls and to M2WiseAdj_AddParam.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern ValueType_ParamPtr Param_GetFirstParam(IntPtr handle);

        /// <summary>
        /// Takes no cursor argument, so the position it advances from is held behind the handle.
        /// Two walks interleaved on one handle therefore share that position.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern ValueType_ParamPtr Param_GetNextParam(IntPtr handle);

        /// <summary>
        /// value is written through its reference. refresh is a bool without MarshalAs, so it is
        /// sent as a four-byte BOOL.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Param_GetParamValue(IntPtr handle, IntPtr param, ref ValueType_NumLong value, bool refresh);

        /// <summary>
        /// value is a raw pointer to caller memory that native code writes into. No size is passed,
        /// so the buffer must be as large as what the native side writes for that parameter.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Param_GetParamValueEx(IntPtr handle, IntPtr param, ValueType_GeneralData value, bool refresh);

        /// <summary>
        /// Same as GetParamValue but selects the parameter by Int32 id instead of by pointer.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Param_GetParamValueByID(IntPtr handle, int id, ref ValueType_NumLong value, bool refresh);

        /// <summary>
        /// Id-based form of GetParamValueEx, with the same buffer-size precondition.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Param_GetParamValueByIDEx(IntPtr handle, int id, ValueType_GeneralData value, bool refresh);

        /// <summary>
        /// One-byte bool result. The WithoutEEPROM variant below takes the same arguments.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Param_SetParamValue(IntPtr handle, IntPtr param, int value);

        /// <summary>
        /// value points at caller memory that native code reads. It must hold a complete value for
        /// that parameter.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Param_SetParamValueEx(IntPtr handle, IntPtr param, ValueType_GeneralData value);

        /// <summary>
        /// Id-based setter. Its WithoutEEPROM counterpart is declared at the end of the group.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Param_SetParamValueByID(IntPtr handle, int id, int value);

        /// <summary>
        /// Id-based form of SetParamValueEx.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Param_SetParamValueByIDEx(IntPtr handle, int id, ValueType_GeneralData value);

        /// <summary>
        /// Void and takes only the handle.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern void Param_InvalidParamValues(ValueType_ModuleHandle handle);

        /// <summary>
        /// Same hook convention as M2WiseAdj_SetParamReadyHook. Keep any delegate behind func
        /// reachable at least until ReleaseHook.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern void Param_SetHook(ValueType_ModuleHandle handle, ValueType_GeneralFn func, ValueType_GeneralData data);

        /// <summary>
        /// Void. It takes only the handle.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern void Param_ReleaseHook(ValueType_ModuleHandle handle);

        /// <summary>
        /// One-byte bool result. Progress is read through GetExportState or
        /// GetExportStateWithInvalidID.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Param_ExportParam(ValueType_ModuleHandle handle);

        /// <summary>
        /// idValues is a raw pointer to caller memory, and count travels beside it by value. The
        /// marshaller checks neither against the other.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Param_ImportParam(IntPtr handle, IntPtr idValues, ValueType_NumLong count);

        /// <summary>
        /// Progress is read through GetFactoryResetState.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Param_FactoryReset(IntPtr handle);

        /// <summary>
        /// rate and count are written through their references. idValues is a caller buffer that
        /// native code fills. Because its capacity is not passed, it has to be large enough for the
        /// count the native side reports.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern ServoParamBackupState Param_GetExportState(IntPtr handle, ref ValueType_NumLong rate, IntPtr idValues, ref ValueType_NumLong count);

        /// <summary>
        /// Adds a caller buffer of ids and its length, invalidCount, passed by value.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern ServoParamBackupState Param_GetExportStateWithInvalidID(IntPtr handle, ref ValueType_NumLong rate, IntPtr idValues, ref ValueType_NumLong count, IntPtr invalidParams, int invalidCount);

        /// <summary>
        /// Import progress: rate and count are written through their references.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern ServoParamBackupState Param_GetImportState(IntPtr handle, ref ValueType_NumLong rate, ref ValueType_NumLong count);

        /// <summary>
        /// Import progress with the same extra invalid-id buffer and count as the export variant.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern ServoParamBackupState Param_GetImportStateWithInvalidID(IntPtr handle, ref ValueType_NumLong rate, ref ValueType_NumLong count, IntPtr invalidParams, int invalidCount);

        /// <summary>
        /// Only rate is returned by reference, alongside the ServoParamBackupState result.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern ServoParamBackupState Param_GetFactoryResetState(IntPtr handle, ref ValueType_NumLong rate);

        /// <summary>
        /// Same arguments as Param_SetParamValue, with the parameter pointer spelled as
        /// ValueType_ParamPtr.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Param_SetParamValueWithoutEEPROM(IntPtr handle, ValueType_ParamPtr param, ValueType_NumLong value);

        /// <summary>
        /// Same arguments as Param_SetParamValueByID.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        public static extern bool Param_SetParamValueByIDWithoutEEPROM(IntPtr handle, ValueType_NumLong id, ValueType_NumLong value);

        // Param.h

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern int Services_GetOrder(ValueType_ModuleHandle handle);

        /// <summary>
        /// Unlike Manager_Connect, this returns nothing. Services_GetOrder, declared just above,
        /// returns the Int32 order for a services handle.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern void Services_Connect(ValueType_ModuleHandle handle);

        /// <summary>
        /// Void counterpart of Services_Connect.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern void Services_Disconnect(ValueType_ModuleHandle handle);

        /// <summary>
        /// This and the following getters each take one module handle and return another handle of
        /// the same IntPtr type for the Comm, Param, Alert and tuning or registration bindings.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern ValueType_ModuleHandle Services_GetComm(ValueType_ModuleHandle handle);

        /// <summary>
        /// Returns a module handle.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern ValueType_ModuleHandle Services_GetParam(ValueType_ModuleHandle handle);

        /// <summary>
        /// Returns a module handle.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern ValueType_ModuleHandle Services_GetAlert(ValueType_ModuleHandle handle);

        /// <summary>
        /// Returns a module handle.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern ValueType_ModuleHandle Services_GetM2YaskawaAdj(ValueType_ModuleHandle handle);

        /// <summary>
        /// Returns a module handle.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern ValueType_ModuleHandle Services_GetM2WiseAdj(ValueType_ModuleHandle handle);

        /// <summary>
        /// Returns a module handle.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern ValueType_ModuleHandle Services_GetM2WiseRigister(ValueType_ModuleHandle handle);

        /// <summary>
        /// A byte[] is blittable, so the marshaller pins it for the call and passes a pointer to
        /// its first element. Native writes land directly in the caller's array. size is passed
        /// separately and is not checked against the array's length.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern int Services_ReadSdo(ValueType_ModuleHandle handle, int index, int subIndex, int size, Byte[] dataOut);

        /// <summary>
        /// pDataIn is pinned the same way as in ReadSdo. bIsSync has no MarshalAs, so it is sent as
        /// a four-byte BOOL.
        /// </summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        public static extern int Services_WriteSdo(ValueType_ModuleHandle handle, int index, int subIndex, int size, Byte[] pDataIn, bool bIsSync);
    }
}
