/*
 * Exposes one managed issuer API and routes each call, at call time, to one of two backends chosen
 * by DeviceProxy.IsV5. When that flag is true, the constructor creates a native object through the
 * JogIssuer library, and later calls pass its Handle to the NativeMethods imports. When it is
 * false, no native object is created. Those calls go instead to the RTJogIssuer that BindIssuer
 * obtains from DeviceProxy.RTCNC, so BindIssuer must run before Run, Abort, IsIdle, SetFrp,
 * GetFrp, Map(int[], int), ReadSetting(string, out string) or ReadUpNcCode. Most backend calls are
 * wrapped in ExternalModule.Invoke. Members that only one backend serves return true, return
 * IntPtr.Zero or do nothing on the other.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using Bravevia.MotionControl;
using Bravevia.Phoenix.MotionControl.ParseEngine.Properties;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.Protocol;
using Bravevia.Phoenix.NcCore;

namespace Bravevia.Phoenix.MotionControl.ParseEngine
{
    public class JogIssuer : IManualIssuer, ICmdContext
    {
        /// <summary>
        /// P/Invoke declarations for the JogIssuer native library; every import after
        /// CreateJogIssuer takes the handle it returned as its first argument.
        /// </summary>
        private class NativeMethods
        {
            internal const string DLL_JOGISSUER = "JogIssuer";

            /// <summary>
            /// name is marshaled as a null-terminated ANSI string; with BestFitMapping off,
            /// characters that have no ANSI form are not swapped for look-alike characters.
            /// </summary>
            [DllImport("JogIssuer", EntryPoint = "CreateJogIssuer", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            internal static extern IntPtr CreateJogIssuer([In][MarshalAs(UnmanagedType.LPStr)] string name);

            [DllImport("JogIssuer", EntryPoint = "DeleteJogIssuer", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            internal static extern IntPtr DeleteJogIssuer([In] IntPtr handle);

            /// <summary>
            /// Boolean results here are marshaled as a single byte (I1) rather than the default
            /// four-byte Win32 BOOL.
            /// </summary>
            [DllImport("JogIssuer", EntryPoint = "Initialize", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool Initialize([In] IntPtr handle, [In] IntPtr handleLua);

            [DllImport("JogIssuer", EntryPoint = "ReadSetting", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool ReadSetting([In] IntPtr handle, [In] IntPtr handleLua);

            /// <summary>
            /// commandOut is memory owned by the caller, and size is passed through unchanged from
            /// ReadUpNcCode.
            /// </summary>
            [DllImport("JogIssuer", EntryPoint = "ReadUpNcCode", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool ReadUpNcCode([In] IntPtr handle, [In][Out] IntPtr commandOut, [In] uint size);

            [DllImport("JogIssuer", EntryPoint = "WriteSetting", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool WriteSetting([In] IntPtr handle, [In] IntPtr handleLua);

            /// <summary>
            /// direction receives the MotionDirection value that P_Run casts to int.
            /// </summary>
            [DllImport("JogIssuer", EntryPoint = "Run", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool Run([In] IntPtr handle, [In] int index, [In] int direction);

            [DllImport("JogIssuer", EntryPoint = "Reset", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            internal static extern void Reset([In] IntPtr handle);

            [DllImport("JogIssuer", EntryPoint = "SetFrp", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool SetFrp(IntPtr handle, double frp);

            [DllImport("JogIssuer", EntryPoint = "GetFrp", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool GetFrp(IntPtr handle, ref double frp);

            /// <summary>
            /// Shares the managed name SetFrp but binds to the SetSingleFrp entry point; the extra
            /// index argument selects this overload, and GetFrp below mirrors it with GetSingleFrp.
            /// </summary>
            [DllImport("JogIssuer", EntryPoint = "SetSingleFrp", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool SetFrp(IntPtr handle, int index, double frp);

            [DllImport("JogIssuer", EntryPoint = "GetSingleFrp", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool GetFrp(IntPtr handle, int index, ref double frp);

            /// <summary>
            /// Returns the raw native state code, which P_IsIdle compares with 0.
            /// </summary>
            [DllImport("JogIssuer", EntryPoint = "GetState", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            internal static extern int GetJogIssuerState([In] IntPtr handle);

            [DllImport("JogIssuer", EntryPoint = "CmdIssuerAbort", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool CmdIssuerAbort(IntPtr handle);

            [DllImport("JogIssuer", EntryPoint = "Map", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool Map([In] IntPtr handle, [In] IntPtr handleLua);
        }

        /// <summary>
        /// Backend for the non-IsV5 path; it is unset until BindIssuer assigns it.
        /// </summary>
        private RTJogIssuer Issuer { get; set; }

        /// <summary>
        /// Set after the first release so that later Dispose calls, including the one from the
        /// finalizer, return early.
        /// </summary>
        protected bool isDisposed = false;

        /// <summary>
        /// On the IsV5 path this creates the native object and stores its Handle; on the other path
        /// nothing is created yet, and the motion calls need BindIssuer first.
        /// </summary>
        [VersionScope(Scope.AfterPhoenix6)]
        public JogIssuer(string name)
        {
            Name = name;
            P_CreateIssuer(name);
        }

        /// <summary>
        /// If Dispose was never called, the native handle is still released here through the same
        /// P_Dispose path.
        /// </summary>
        ~JogIssuer()
        {
            Dispose(false);
        }

        /// <summary>
        /// Alias of Handle, so it is IntPtr.Zero whenever no native object exists.
        /// </summary>
        [Obsolete("CmdIssuer has been deprecated and is not supported after Phoenix 6.0.", false)]
        public IntPtr CmdIssuer
        {
            get
            {
                return Handle;
            }
        }

        /// <summary>
        /// Assigned only by P_CreateIssuer on the IsV5 path and reset to IntPtr.Zero by P_Dispose;
        /// on the other path it stays IntPtr.Zero.
        /// </summary>
        [Obsolete("Handle has been deprecated and is not supported after Phoenix 6.0.", false)]
        [VersionScope(Scope.BeforePhoenix6)]
        public IntPtr Handle { get; private set; }

        [VersionScope(Scope.All)]
        public string Name { get; private set; }

        /// <summary>
        /// Yields the address of the native Read export on the IsV5 path and IntPtr.Zero otherwise;
        /// see P_ReadPtr.
        /// </summary>
        [Obsolete("ReadPtr has been deprecated and is not supported after Phoenix 6.0.", false)]
        [VersionScope(Scope.BeforePhoenix6)]
        public IntPtr ReadPtr
        {
            get
            {
                return P_ReadPtr();
            }
        }

        /// <summary>
        /// Returns IntPtr.Zero on both paths.
        /// </summary>
        [Obsolete("GetDownFifoCountPtr has been deprecated and is not supported after Phoenix 6.0.", false)]
        [VersionScope(Scope.BeforePhoenix6)]
        public IntPtr GetDownFifoCountPtr
        {
            get
            {
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// On the non-IsV5 path this reports true whatever the backend did.
        /// </summary>
        [VersionScope(Scope.AfterPhoenix6)]
        public bool Abort()
        {
            return P_Abort();
        }

        #region IDispose

        /// <summary>
        /// Suppressing finalization after the release avoids a second, redundant pass through
        /// Dispose(false).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Gets or sets a value indicates whether this instance is auto.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is auto; otherwise, <c>false</c>.
        /// </value>
        [VersionScope(Scope.BeforePhoenix6)]
        [Obsolete("IsAuto has been deprecated and is not supported after Phoenix 6.0.")]
        bool ICmdContext.IsAuto { get => false; set { } }

        [Obsolete("Initialize has been deprecated and is not supported after Phoenix 6.0.", false)]
        [VersionScope(Scope.BeforePhoenix6)]
        public bool Initialize(IntPtr handleLua)
        {
            return P_Initialize(handleLua);
        }

        [VersionScope(Scope.AfterPhoenix6)]
        public bool IsIdle()
        {
            return P_IsIdle();
        }

        [Obsolete("Map(Intptr) has been deprecated, please use Map(int[], int) after Phoenix 6.0", false)]
        [VersionScope(Scope.BeforePhoenix6)]
        public bool Map(IntPtr lua)
        {
            return P_Map(lua);
        }

        /// <summary>
        /// Only the non-IsV5 path uses the map; on the IsV5 path it is ignored and the call still
        /// returns true.
        /// </summary>
        [VersionScope(Scope.AfterPhoenix5)]
        public bool Map(int[] map, int axisCount)
        {
            return P_Map(map, axisCount);
        }

        /// <summary>
        /// Writes the same value to every axis; see P_SetFrp for how the per-axis results combine.
        /// </summary>
        [VersionScope(Scope.AfterPhoenix6)]
        public bool SetFrp(double frp)
        {
            return P_SetFrp(frp);
        }

        [VersionScope(Scope.AfterPhoenix6)]
        public bool GetFrp(ref double frp)
        {
            return P_GetFrp(ref frp);
        }

        [VersionScope(Scope.AfterPhoenix6)]
        public bool SetFrp(int index, double frp)
        {
            return P_SetFrp(index, frp);
        }

        [VersionScope(Scope.AfterPhoenix6)]
        public bool GetFrp(int index, ref double frp)
        {
            return P_GetFrp(index, ref frp);
        }

        [Obsolete("ReadSetting(Intptr) has been deprecated, please use ReadSetting(string, out string) after Phoenix 6.0", false)]
        [VersionScope(Scope.BeforePhoenix6)]
        public bool ReadSetting(IntPtr lua)
        {
            return P_ReadSetting(lua);
        }

        /// <summary>
        /// On the IsV5 path nothing is parsed: the call returns true and msg is empty.
        /// </summary>
        [VersionScope(Scope.AfterPhoenix5)]
        public bool ReadSetting(string settingData, out string msg)
        {
            return P_ReadSetting(settingData, out msg);
        }

        /// <summary>
        /// See P_ReadUpNcCode for the rule on buffer size.
        /// </summary>
        [VersionScope(Scope.AfterPhoenix6)]
        public bool ReadUpNcCode(IntPtr commandOut, UInt32 size)
        {
            return P_ReadUpNcCode(commandOut, size);
        }

        [VersionScope(Scope.AfterPhoenix6)]
        public bool Run(int axis, MotionDirection dir)
        {
            return P_Run(axis, dir);
        }

        [Obsolete("WriteSetting has been deprecated and is not supported after Phoenix 6.0.", false)]
        [VersionScope(Scope.BeforePhoenix6)]
        public bool WriteSetting(IntPtr lua)
        {
            return P_WriteSetting(lua);
        }
        #endregion

        /// <summary>
        /// isDisposed makes P_Dispose run at most once per instance; on the non-IsV5 path P_Dispose
        /// does nothing, so only the flag changes.
        /// </summary>
        [VersionScope(Scope.AfterPhoenix6)]
        protected virtual void Dispose(bool disposing)
        {
            if (isDisposed)
            {
                return;
            }

            P_Dispose();

            isDisposed = true;
        }

        /// <summary>
        /// Only the non-IsV5 path acts: it gets an issuer bound to channelId with numOfAxis axes
        /// and keeps it in Issuer, and a second call replaces the first.
        /// </summary>
        [VersionScope(Scope.AfterPhoenix5)]
        public void BindIssuer(int channelId, int numOfAxis)
        {
            P_BindIssuer(channelId, numOfAxis);
        }

        private bool P_Abort()
        {
            if (DeviceProxy.IsV5)
            {
                return ExternalModule.Invoke(() =>
                {
                    return NativeMethods.CmdIssuerAbort(Handle);
                });
            }
            else
            {
                // The result of Issuer.Abort is not used, so true is reported once the invoked
                // call returns.
                ExternalModule.Invoke(() =>
                {
                    Issuer.Abort();
                });
                return true;
            }
        }

        private IntPtr P_ReadPtr()
        {
            if (DeviceProxy.IsV5)
            {
                // Gets a module handle for the JogIssuer library so its Read export can be looked
                // up; a zero handle means the library could not be loaded, and an exception is
                // thrown.
                IntPtr DllHandle = SafeNativeMethods.LoadLibrary("JogIssuer");
                if (DllHandle == IntPtr.Zero)
                {
                    throw new Exception("dllHandle == IntPtr.Zero");
                }

                return ExternalModule.Invoke(() =>
                {
                    // GetProcAddress yields IntPtr.Zero if the library has no export named Read.
                    return SafeNativeMethods.GetProcAddress(DllHandle, "Read");
                });
            }
            else
            {
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Both backends use the same rule: state 0 is idle, and any nonzero state counts as not
        /// idle.
        /// </summary>
        private bool P_IsIdle()
        {
            if (DeviceProxy.IsV5)
            {
                return ExternalModule.Invoke(() =>
                {
                    return NativeMethods.GetJogIssuerState(Handle) == 0; //0 is idle
                });
            }
            else
            {
                return ExternalModule.Invoke(() =>
                {
                    return Issuer.State == 0; //0 is idle
                });
            }
        }

        /// <summary>
        /// The Lua-handle members (Initialize, Map(IntPtr), ReadSetting(IntPtr), WriteSetting)
        /// reach native code only on the IsV5 path; elsewhere they return true and do nothing.
        /// </summary>
        private bool P_Initialize(IntPtr handleLua)
        {
            if (DeviceProxy.IsV5)
            {
                return ExternalModule.Invoke(() =>
                {
                    return NativeMethods.Initialize(Handle, handleLua);
                });
            }
            return true;
        }

        private bool P_SetFrp(double frp)
        {
            if (DeviceProxy.IsV5)
            {
                return ExternalModule.Invoke(() =>
                {
                    return NativeMethods.SetFrp(Handle, frp);
                });
            }
            else
            {
                bool ret = true;
                // Sets frp one axis at a time. ret stays true only if every SetFrp succeeds, and a
                // failure does not stop the later axes. Example: with AxisCount 3 and axis 1
                // failing, axes 0 and 2 are still set and the result is false. With AxisCount 0
                // the result is true.
                for (int i = 0; i < Issuer.AxisCount; i++)
                {
                    ret &= ExternalModule.Invoke(() =>
                    {
                        return Issuer.SetFrp(i, frp);
                    });
                }
                return ret;
            }
        }

        private bool P_GetFrp(ref double frp)
        {
            if (DeviceProxy.IsV5)
            {
                return NativeMethods.GetFrp(Handle, ref frp);
            }
            else
            {
                // Reports the first axis's Frp as the issuer-wide value. That matches
                // SetFrp(double), which writes the same value to every axis, but the axes can
                // differ after SetFrp(int, double); at least one axis is needed.
                frp = Issuer.SWAxes[0].Frp;
                return true;
            }
        }

        private bool P_SetFrp(int index, double frp)
        {
            if (DeviceProxy.IsV5)
            {
                return ExternalModule.Invoke(() =>
                {
                    return NativeMethods.SetFrp(Handle, index, frp);
                });
            }
            else
            {
                return ExternalModule.Invoke(() =>
                {
                    return Issuer.SetFrp(index, frp);
                });
            }
        }

        private bool P_GetFrp(int index, ref double frp)
        {
            if (DeviceProxy.IsV5)
            {
                return NativeMethods.GetFrp(Handle, index, ref frp);
            }
            else
            {
                // index selects the entry in SWAxes exactly as given.
                frp = Issuer.SWAxes[index].Frp;
                return true;
            }
        }

        /// <summary>
        /// commandOut must point to writable memory. The native engine receives size; on the newer
        /// core size is compared with the fifo's item length, and Read gets only the pointer.
        /// </summary>
        private unsafe bool P_ReadUpNcCode(IntPtr commandOut, UInt32 size)
        {
            if (DeviceProxy.IsV5)
            {
                return ExternalModule.Invoke(() =>
                {
                    return NativeMethods.ReadUpNcCode(Handle, commandOut, size);
                });
            }
            else
            {
                return ExternalModule.Invoke(() =>
                {
                    var fifo = Issuer.UpFifo;
                    // Rejects a buffer smaller than one fifo item before anything is read.
                    // Example: with DataLen 64, a size of 32 returns false and reads nothing,
                    // while a size of 64 or more lets Read copy one item into commandOut.
                    if ((uint)fifo->DataLen > size) return false;
                    return fifo->Read((byte*)(void*)commandOut);

                });
            }
        }

        /// <summary>
        /// Both backends receive MotionDirection as its integer value.
        /// </summary>
        private bool P_Run(int axis, MotionDirection dir)
        {
            if (DeviceProxy.IsV5)
            {
                return ExternalModule.Invoke(() =>
                {
                    return NativeMethods.Run(Handle, axis, (int)dir);
                });
            }
            else
            {
                return ExternalModule.Invoke(() =>
                {
                    return Issuer.Run(axis, (int)dir);
                });
            }
        }

        private void P_Dispose()
        {
            if (DeviceProxy.IsV5)
            {
                // The zero check, together with the reset below, makes a repeated release
                // harmless; the value returned by DeleteJogIssuer is discarded.
                if (Handle != IntPtr.Zero)
                {
                    ExternalModule.Invoke(() =>
                    {
                        return NativeMethods.DeleteJogIssuer(Handle);
                    });
                    Handle = IntPtr.Zero;
                }
            }
        }

        private bool P_Map(IntPtr lua)
        {
            if (DeviceProxy.IsV5)
            {
                return ExternalModule.Invoke(() =>
                {
                    return NativeMethods.Map(Handle, lua);
                });
            }
            return true;
        }

        /// <summary>
        /// Returns true on both paths, whatever Issuer.Map does, and the call is not wrapped in
        /// ExternalModule.Invoke.
        /// </summary>
        private bool P_Map(int[] map, int axisCount)
        {
            if (!DeviceProxy.IsV5)
            {
                Issuer.Map(map, axisCount);
            }
            return true;
        }

        private bool P_ReadSetting(IntPtr lua)
        {
            if (DeviceProxy.IsV5)
            {
                return ExternalModule.Invoke(() =>
                {
                    return NativeMethods.ReadSetting(Handle, lua);
                });
            }
            return true;
        }

        /// <summary>
        /// msg is cleared first so the out parameter is assigned on the IsV5 path, which just
        /// returns true; on the other path Issuer.ReadSetting sets it.
        /// </summary>
        private bool P_ReadSetting(string settingData, out string msg)
        {
            msg = string.Empty;
            if (DeviceProxy.IsV5)
            {
                return true;
            }
            else
            {
                return Issuer.ReadSetting(settingData, out msg);
            }
        }

        private bool P_WriteSetting(IntPtr lua)
        {
            if (DeviceProxy.IsV5)
            {
                return ExternalModule.Invoke(() =>
                {
                    return NativeMethods.WriteSetting(Handle, lua);
                });
            }
            return true;
        }

        /// <summary>
        /// name goes to CreateJogIssuer, and the returned pointer becomes Handle for every later
        /// native call.
        /// </summary>
        private void P_CreateIssuer(string name)
        {
            if (DeviceProxy.IsV5)
            {
                Handle = ExternalModule.Invoke(() =>
                {
                    return NativeMethods.CreateJogIssuer(name);
                });
            }
        }

        private void P_BindIssuer(int channelId, int numOfAxis)
        {
            if (!DeviceProxy.IsV5)
            {
                Issuer = DeviceProxy.RTCNC.BindJogIssuer(channelId, numOfAxis);
            }
        }

    }
}
