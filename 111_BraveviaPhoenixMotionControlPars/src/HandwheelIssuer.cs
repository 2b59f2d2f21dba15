/*
 * Wraps a handwheel command issuer in one managed class that serves two back ends, chosen on every
 * call by DeviceProxy.IsV5. When the flag is set, the constructor creates a native issuer through
 * the HandwheelIssuer library and keeps its pointer in Handle. Every native call passes that
 * pointer back, and Dispose or the finalizer deletes it. When the flag is clear, no native object
 * exists: BindIssuer obtains an RTHandWheelIssuer from DeviceProxy.RTCNC, and Abort, Enter,
 * IsIdle, Leave, Map(int[], int), ReadSetting(string, out string) and ReadUpNcCode all work on it,
 * so BindIssuer has to run before them. Each public method forwards to a private P_ method that
 * holds the branch, and most calls are routed through NcCore.ExternalModule.Invoke. An operation
 * that belongs to only one back end does nothing on the other and reports true there.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using Bravevia.MotionControl;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.NcCore;

namespace Bravevia.Phoenix.MotionControl.ParseEngine
{
    /// <summary>
    /// ParseEngine 的手轮命令下发器组件
    /// </summary>
    public class HandwheelIssuer : IManualIssuer
    {
        #region fields
        /// <summary>
        /// Set after the first release so that repeated Dispose calls do not try to delete the
        /// native handle twice.
        /// </summary>
        protected bool isDisposed = false;
        #endregion

        #region public methods
        /// <summary>
        /// IHandwheelIssuer构造函数
        /// </summary>
        /// <param name="name">手轮命令下发器的名称</param>
        public HandwheelIssuer(string name)
        {
            Name = name;
            // Name is stored for both back ends, but only the V5 path passes it to the native
            // constructor. The real-time back end gets no issuer here and waits for BindIssuer.
            P_CreateIssuer(name);
        }
        ~HandwheelIssuer()
        {
            // Runs only if Dispose() was never called, because Dispose() suppresses finalization.
            // It still deletes the native handle when one exists.
            Dispose(false);
        }
        /// <summary>
        /// 手轮命令下发器的指针
        /// </summary>
        [VersionScope(Scope.BeforePhoenix6)]
        [Obsolete("CmdIssuer has been deprecated and is not supported after Phoenix 6.0.")]
        public IntPtr CmdIssuer { get { return Handle; } }

        /// <summary>
        /// 包含命令下发器指针的句柄
        /// </summary>
        [VersionScope(Scope.BeforePhoenix6)]
        [Obsolete("Handle has been deprecated and is not supported after Phoenix 6.0.")]
        public IntPtr Handle { get; private set; }

        /// <summary>
        /// 命令下发器的名称
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// 手轮命令下发器端上行FIFO的可写指针指针
        /// </summary>
        [VersionScope(Scope.BeforePhoenix6)]
        [Obsolete("ReadPtr has been deprecated and is not supported after Phoenix 6.0.")]
        public System.IntPtr ReadPtr { get { return P_ReadPtr(); } }

        /// <summary>
        /// return IntPtr.Zero
        /// </summary>
        [Obsolete("GetDownFifoCountPtr has been deprecated and is not supported after Phoenix 6.0.")]
        public IntPtr GetDownFifoCountPtr { get { return System.IntPtr.Zero; } }

        /// <summary>
        /// 是否为自动模式
        /// </summary>
        [VersionScope(Scope.BeforePhoenix6)]
        [Obsolete("IsAuto has been deprecated and is not supported after Phoenix 6.0.")]
        bool ICmdContext.IsAuto { get { return false; } set { } }

        /// <summary>
        /// 当程序暂停 / 急停的时候，手轮命令下发器通过这个函数抹掉手轮编码器的残余脉冲。<br />
        /// </summary>
        /// <returns>是否执行成功</returns>
        [VersionScope(Scope.Phoenix6AndAbove)]
        public bool Abort()
        {
            // On V5 this calls the CmdIssuerAbort export with Handle. Otherwise it calls Abort on
            // the real-time issuer stored by BindIssuer.
            return P_Abort();
        }

        /// <summary>
        /// 释放自身占用资源
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after the release keeps the finalizer from running
            // Dispose(false) later.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 通过这个函数开启命令下发器和FCore的通讯
        /// </summary>
        /// <returns>是否执行成功</returns>
        [VersionScope(Scope.Phoenix6AndAbove)]
        public bool Enter()
        {
            // Pairs with Leave. On the real-time back end both go to the issuer stored by
            // BindIssuer, and on V5 they go to the Enter and Leave exports.
            return P_Enter();
        }

        /// <summary>
        /// 初始化命令下发器（已弃用）<br />
        /// </summary>
        /// <param name="handleLua">表示指向Lua配置文件的指针</param>
        /// <returns>是否执行成功</returns>
        [VersionScope(Scope.BeforePhoenix6)]
        [Obsolete("Initialize has been deprecated and is not supported after Phoenix 6.0.")]
        public bool Initialize(IntPtr handleLua)
        {
            // Only the V5 back end uses handleLua. On the real-time back end the call returns true
            // without touching it.
            return P_Initialize(handleLua);
        }
        
        /// <summary>
        /// 判断命令下发器是否处于空闲态
        /// </summary>
        /// <returns>是否处于空闲态</returns>
        [VersionScope(Scope.Phoenix6AndAbove)]
        public bool IsIdle()
        {
            // Idle means a state code of 0 from either back end. The code comes from the native
            // GetState export or from Issuer.SW.State.
            return P_IsIdle();
        }

        /// <summary>
        /// 通过这个函数关闭和Fcore之间的通讯
        /// </summary>
        /// <returns>是否执行成功</returns>
        [VersionScope(Scope.Phoenix6AndAbove)]
        public bool Leave()
        {
            // The result comes from the native Leave export or from RTHandWheelIssuer.Leave, both
            // run through ExternalModule.Invoke.
            return P_Leave();
        }

        /// <summary>
        /// 使用Lua ElementMap(已弃用)<br />
        /// 将手轮命令下发器和输出轴进行映射
        /// </summary>
        /// <param name="lua">指向Lua配置文件的指针</param>
        /// <returns>是否执行成功</returns>
        [VersionScope(Scope.BeforePhoenix6)]
        [Obsolete("Map(Intptr) has been deprecated, please use Map(int[], int) after Phoenix 6.0")]
        public bool Map(IntPtr lua)
        {
            // Native only: the Lua pointer goes to the Map export. On the real-time back end this
            // returns true, and mapping is done through Map(int[], int).
            return P_Map(lua);
        }

        /// <summary>
        /// 将手轮命令下发器和输出轴进行映射
        /// </summary>
        /// <param name="lua">指向Lua配置文件的指针</param>
        /// <returns>是否执行成功</returns>
        public bool MapHwAxis(IntPtr lua)
        {
            // Calls the native library directly with Handle when DeviceProxy.IsV5 is set; on the
            // real-time core it returns true without mapping anything.
            return !DeviceProxy.IsV5 || NativeMethods.MapHwAxis(Handle, lua);
        }

        /// <summary>
        /// 将手轮命令下发器和输出轴进行映射
        /// </summary>
        /// <param name="map">输入映射数组</param>
        /// <param name="axisCount">输入映射数组的长度信息</param>
        /// <returns>是否执行成功</returns>
        [VersionScope(Scope.After601)]
        public bool Map(int[] map, int axisCount)
        {
            // Real-time only: map and axisCount are handed to CIssuer.Map, and true is returned
            // after that call because any result it produces is not used. On V5 nothing is mapped
            // and the result is still true.
            return P_Map(map, axisCount);
        }

        /// <summary>
        /// set it (已弃用)<br />
        /// 设置手轮编码器的一转对应多少脉冲
        /// </summary>
        /// <param name="frp">设置值</param>
        /// <returns>是否设置成功</returns>
        [VersionScope(Scope.BeforePhoenix6)]
        [Obsolete("SetFrp has been deprecated and is not supported after Phoenix 6.0.")] 
        public bool SetFrp(double frp)
        {
            // Sets one value for the whole issuer through the SetFrp export. The indexed overload
            // below goes to SetSingleFrp instead.
            return P_SetFrp(frp);
        }

        /// <summary>
        /// get it (已弃用)<br />
        /// 获取一转对应脉冲数的读取值
        /// </summary>
        /// <param name="frp">写入的返回值</param>
        /// <returns>是否获取成功</returns>
        [VersionScope(Scope.BeforePhoenix6)]
        [Obsolete("GetFrp has been deprecated and is not supported after Phoenix 6.0.")] 
        public bool GetFrp(ref double frp)
        {
            // Unlike SetFrp, the native read is called directly rather than through
            // ExternalModule.Invoke. On the real-time back end frp keeps the caller's value and
            // true is returned.
            return P_GetFrp(ref frp);
        }

        /// <summary>
        /// set it (已弃用)<br />
        /// 设置手轮编码器的一转对应多少脉冲
        /// </summary>
        /// <param name="index">轴号</param>
        /// <param name="frp">设置值</param>
        /// <returns>是否设置成功</returns>
        [VersionScope(Scope.BeforePhoenix6)]
        [Obsolete("SetFrp has been deprecated and is not supported after Phoenix 6.0.")] 
        public bool SetFrp(int index, double frp)
        {
            // index is passed to the SetSingleFrp export as given, with no range check here.
            return P_SetFrp(index, frp);
        }

        /// <summary>
        /// get it (已弃用)<br />
        /// 获取一转对应脉冲数的读取值
        /// </summary>
        /// <param name="index">轴号</param>
        /// <param name="frp">写入的返回值</param>
        /// <returns>是否获取成功</returns>
        [VersionScope(Scope.BeforePhoenix6)]
        [Obsolete("GetFrp has been deprecated and is not supported after Phoenix 6.0.")] 
        public bool GetFrp(int index, ref double frp)
        {
            // Reads through the GetSingleFrp export, again without ExternalModule.Invoke. On the
            // real-time back end frp is left unchanged.
            return P_GetFrp(index, ref frp);
        }

        /// <summary>
        /// 用于读取手轮相关的配置项。使用Lua 配置文件(已弃用)<br />
        /// </summary>
        /// <param name="lua">指向Lua配置文件的指针</param>
        /// <returns>配置文件是否正确</returns>
        [VersionScope(Scope.BeforePhoenix6)]
        [Obsolete("ReadSetting(Intptr) has been deprecated, please use ReadSetting(string, out string) after Phoenix 6.0")]
        public bool ReadSetting(IntPtr lua)
        {
            // Native only: the pointer is passed to the ReadSetting export. The real-time back end
            // reads settings from a string through the overload below.
            return P_ReadSetting(lua);
        }

        /// <summary>
        /// 用于读取手轮相关的配置项。使用Lua支持的字符串配置
        /// </summary>
        /// <param name="settingData">配置字符串</param>
        /// <param name="msg">出错信息</param>
        /// <returns>配置文件是否正确</returns>
        [VersionScope(Scope.After601)]
        public bool ReadSetting(string settingData, out string msg)
        {
            // On the real-time back end the string is parsed by CIssuer.ReadSetting, which fills
            // msg. On V5 msg stays empty and the result is true.
            return P_ReadSetting(settingData, out msg);
        }

        /// <summary>
        /// 将手轮命令下发器累积的位移发到命令下发队列中
        /// </summary>
        /// <param name="commandOut">输出到上行Fifo的指针</param>
        /// <param name="size">size</param>
        /// <returns>是否获取成功</returns>
        [VersionScope(Scope.Phoenix6AndAbove)]
        public bool ReadUpNcCode(IntPtr commandOut, uint size)
        {
            // size bounds what may be written into commandOut. The native export receives it, and
            // the real-time path refuses to read when one FIFO item is larger. For example, with
            // DataLen 64 and size 32 it returns false and writes nothing.
            return P_ReadUpNcCode(commandOut, size);
        }

        /// <summary>
        /// 将当前手轮设置值保存到设置文件Lua（已弃用）<br />
        /// </summary>
        /// <param name="lua">指向Lua配置文件的指针</param>
        /// <returns>是否保存成功</returns>
        [VersionScope(Scope.BeforePhoenix6)]
        [Obsolete("WriteSetting has been deprecated and is not supported after Phoenix 6.0.")] 
        public bool WriteSetting(IntPtr lua)
        {
            // Native only: the WriteSetting export receives Handle and the Lua pointer. On the
            // real-time back end this returns true without writing anything.
            return P_WriteSetting(lua);
        }

        #endregion

        #region protected methods

        /// <summary>
        /// 用户定义自己的子类必须重载的Dispose(bool disposing)函数
        /// </summary>
        /// <param name="disposing">真：同时清理托管和非托管状态下的资源。
        ///                               假：只清理非托管状态下的资源</param>
        [VersionScope(Scope.Phoenix6AndAbove)]
        protected virtual void Dispose(bool disposing)
        {
            // Second and later calls return here, so P_Dispose runs at most once per instance.
            if (isDisposed)
            {
                return;
            }

            // disposing does not change what is released: the same native cleanup runs from
            // Dispose() and from the finalizer.
            P_Dispose();
            isDisposed = true;
        }
        #endregion

        #region MotionControl类启用

        /// <summary>
        /// 将手轮命令下发器绑定到指定通道
        /// </summary>
        /// <param name="channelId">通道号</param>
        /// <param name="numOfAxis">轴号数</param>
        [VersionScope(Scope.After601)]
        public void BindIssuer(int channelId, int numOfAxis)
        {
            // Each call replaces the stored real-time issuer with a newly bound one. On V5 nothing
            // is bound, and channelId and numOfAxis are ignored.
            P_BindIssuer(channelId, numOfAxis);
        }

        /// <summary>
        /// Null until BindIssuer runs on the real-time back end. Several methods cast it to CIssuer
        /// to reach Map, ReadSetting and UpFifo.
        /// </summary>
        private RTHandWheelIssuer Issuer { get; set; }
        #endregion

        #region 属性方法

        #region set/get属性

        #endregion

        #region 公共方法

        #endregion

        #region 受保护方法

        #endregion

        #region 私有 / 内部方法

        /// <summary>
        /// Only the V5 back end creates anything here. The native constructor runs through
        /// ExternalModule.Invoke, and its pointer becomes Handle, which P_Dispose later deletes.
        /// </summary>
        private void P_CreateIssuer(string name)
        {
            if (DeviceProxy.IsV5)
            {
                Handle = NcCore.ExternalModule.Invoke<IntPtr>(() =>
                {
                    return NativeMethods.CreateHandwheelIssuer(name);
                });
            }

        }

        private IntPtr P_ReadPtr()
        {
            if (DeviceProxy.IsV5)
            {
                // The library is looked up by name on every call, so each read of ReadPtr repeats
                // this lookup.
                IntPtr DllHandle = NcCore.ExternalModule.Invoke<IntPtr>(() =>
                {
                    return SafeNativeMethods.LoadLibrary("HandwheelIssuer");
                });

                // A zero library handle raises a plain Exception, so ReadPtr can throw on V5.
                if (DllHandle == IntPtr.Zero)
                {
                    throw new Exception("dllHandle == IntPtr.Zero");
                }

                // The address of the Read export is returned as looked up.
                return NcCore.ExternalModule.Invoke<IntPtr>(() =>
                {
                    return SafeNativeMethods.GetProcAddress(DllHandle, "Read");
                });
            }
            // The real-time back end has no such function pointer, so callers get IntPtr.Zero.
            return IntPtr.Zero;
        }

        private bool P_Abort()
        {
            if (DeviceProxy.IsV5)
            {
                return NcCore.ExternalModule.Invoke<bool>(() =>
                {
                    return NativeMethods.CmdIssuerAbort(this.Handle);
                });
            }
            else
            {
                return NcCore.ExternalModule.Invoke<bool>(() =>
                {
                    return this.Issuer.Abort();
                });
            }
        }
        /// <summary>
        /// Reads the non-public instance field named handle from MCC.Instance through reflection
        /// and unboxes it as IntPtr. If no such field exists, GetField yields null and GetValue
        /// throws. On the real-time back end it returns IntPtr.Zero without touching MCC.
        /// </summary>
        internal static IntPtr P_GetHandle()
        {
            if (DeviceProxy.IsV5)
            {
                return (IntPtr)(MCC.Instance).GetType().GetField("handle", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(MCC.Instance);
            }
            return IntPtr.Zero;
        }
        private bool P_Enter()
        {
            if (DeviceProxy.IsV5)
            {
                return NcCore.ExternalModule.Invoke<bool>(() =>
                {
                    return NativeMethods.Enter(this.Handle);
                });
            }
            else
            {
                return NcCore.ExternalModule.Invoke<bool>(() =>
                {
                    return this.Issuer.Enter();
                });
            }
        }

        private bool P_Initialize(IntPtr handleLua)
        {
            if (DeviceProxy.IsV5)
            {
                return NcCore.ExternalModule.Invoke<bool>(() =>
                {
                    return NativeMethods.Initialize(this.Handle, handleLua);
                });
            }
            return true;
        }

        private bool P_IsIdle()
        {
            if (DeviceProxy.IsV5)
            {
                return NcCore.ExternalModule.Invoke<bool>(() =>
                {
                    // Any non-zero code from GetState counts as not idle.
                    return NativeMethods.GetHandwheelIssuerState(this.Handle) == 0;
                });
            }
            else
            {
                // This branch reads the state directly rather than through ExternalModule.Invoke.
                int state = this.Issuer.SW.State;
                if (state == 0)
                {
                    return true;
                }
                return false;
            }
        }

        private bool P_Leave()
        {
            if (DeviceProxy.IsV5)
            {
                return NcCore.ExternalModule.Invoke<bool>(() =>
                {
                    return NativeMethods.Leave(this.Handle);
                });
            }
            else
            {
                return NcCore.ExternalModule.Invoke<bool>(() =>
                {
                    return this.Issuer.Leave();
                });
            }
        }

        private bool P_Map(IntPtr lua)
        {
            if (DeviceProxy.IsV5)
            {
                return NcCore.ExternalModule.Invoke<bool>(() =>
                {
                    return NativeMethods.Map(this.Handle, lua);
                });
            }
            return true;
        }

        private bool P_Map(int[] map, int axisCount)
        {
            if (!DeviceProxy.IsV5)
            {
                ExternalModule.Invoke(() =>
                {
                    ((CIssuer)(this.Issuer)).Map(map, axisCount);
                });
                return true;
            }

            return true;
        }
        private bool P_SetFrp(double frp)
        {
            if (DeviceProxy.IsV5)
            {
                return NcCore.ExternalModule.Invoke<bool>(() =>
                {
                    return NativeMethods.SetFrp(this.Handle, frp);
                });
            }
            return true;
        }

        private bool P_GetFrp(ref double frp)
        {
            if (DeviceProxy.IsV5)
            {
                return NativeMethods.GetFrp(this.Handle, ref frp);
            }
            return true;
        }

        private bool P_SetFrp(int index, double frp)
        {
            if (DeviceProxy.IsV5)
            {
                return NcCore.ExternalModule.Invoke<bool>(() =>
                {
                    return NativeMethods.SetFrp(this.Handle, index, frp);
                });
            }
            return true;
        }

        private bool P_GetFrp(int index, ref double frp)
        {
            if (DeviceProxy.IsV5)
            {
                return NativeMethods.GetFrp(this.Handle, index, ref frp);
            }
            return true;
        }

        private bool P_ReadSetting(IntPtr lua)
        {
            if (DeviceProxy.IsV5)
            {
                return NcCore.ExternalModule.Invoke<bool>(() =>
                {
                    return NativeMethods.ReadSetting(this.Handle, lua);
                });
            }
            return true;
        }

        private bool P_ReadSetting(string settingData, out string msg)
        {
            // msg is assigned first because an out parameter must be set on every path, including
            // the V5 path, which returns without parsing.
            msg = string.Empty;
            if (!DeviceProxy.IsV5)
            {
                return ((CIssuer)(this.Issuer)).ReadSetting(settingData, out msg);
            }
            return true;
        }

        private unsafe bool P_ReadUpNcCode(IntPtr commandOut, uint size)
        {
            if (DeviceProxy.IsV5)
            {
                return NcCore.ExternalModule.Invoke<bool>(() =>
                {
                    return NativeMethods.ReadUpNcCode(this.Handle, commandOut, size);
                });
            }
            else
            {
                // commandOut is written through as a raw byte pointer, so it must point to
                // writable memory. UpFifo is itself a pointer, which is why it is dereferenced
                // before Read. A buffer smaller than one fifo item is not read into.
                if ((uint)((CIssuer)(this.Issuer)).UpFifo->DataLen > size) return false;
                // Read writes through commandOut as a byte pointer, and its bool result becomes
                // this method's result.
                return NcCore.ExternalModule.Invoke<bool>(() => { return (*((CIssuer)(this.Issuer)).UpFifo).Read((byte*)commandOut); });
            }
        }

        private bool P_WriteSetting(IntPtr lua)
        {
            if (DeviceProxy.IsV5)
            {
                return NcCore.ExternalModule.Invoke<bool>(() =>
                {
                    return NativeMethods.WriteSetting(this.Handle, lua);
                });
            }
            return true;
        }

        private void P_Dispose()
        {
            // Only a live native handle is deleted. On the real-time back end nothing is released
            // here, and Issuer is left as it is.
            if (DeviceProxy.IsV5 && Handle != System.IntPtr.Zero)
            {
                NcCore.ExternalModule.Invoke<System.IntPtr>(() =>
                {
                    return NativeMethods.DeleteHandwheelIssuer(this.Handle);
                });

                // Clearing Handle lets later calls see IntPtr.Zero rather than the deleted
                // pointer, and keeps this branch from running again.
                Handle = System.IntPtr.Zero;
            }
        }

        private void P_BindIssuer(int channelId, int numOfAxis)
        {
            if (!DeviceProxy.IsV5)
            {
                Issuer = DeviceProxy.RTCNC.BindHandwheelIssuer(channelId, numOfAxis);
            }
        }
        /// <summary>
        /// P/Invoke declarations for the HandwheelIssuer library, all using the cdecl convention.
        /// Every bool result is marshalled as one byte (I1), and BestFitMapping is off for ANSI
        /// string conversion.
        /// </summary>
        private class NativeMethods
        {
            /// <summary>
            /// Holds the same library name that each DllImport attribute spells out literally.
            /// </summary>
            internal const string DLL_HANDWHEELISSUER = "HandwheelIssuer";
            /// <summary>
            /// name is marshalled as an ANSI LPStr. The returned pointer is stored as Handle and
            /// passed to every other entry point.
            /// </summary>
            [DllImport("HandwheelIssuer", EntryPoint = "CreateHandwheelIssuer", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            internal static extern IntPtr CreateHandwheelIssuer([In, MarshalAs(UnmanagedType.LPStr)] string name);

            /// <summary>
            /// Its IntPtr result is discarded by P_Dispose.
            /// </summary>
            [DllImport("HandwheelIssuer", EntryPoint = "DeleteHandwheelIssuer", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            internal static extern IntPtr DeleteHandwheelIssuer([In] IntPtr handle);

            [DllImport("HandwheelIssuer", EntryPoint = "Initialize", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool Initialize([In] IntPtr handle, [In] IntPtr handleLua);

            [DllImport("HandwheelIssuer", EntryPoint = "ReadSetting", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool ReadSetting([In] IntPtr handle, [In] IntPtr handleLua);

            [DllImport("HandwheelIssuer", EntryPoint = "WriteSetting", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool WriteSetting([In] IntPtr handle, [In] IntPtr handleLua);

            /// <summary>
            /// commandOut is marked In/Out because the library writes into the caller's buffer, and
            /// size is passed along with it.
            /// </summary>
            [DllImport("HandwheelIssuer", EntryPoint = "ReadUpNcCode", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool ReadUpNcCode([In] IntPtr handle, [In, Out] IntPtr commandOut, [In] UInt32 size);

            [DllImport("HandwheelIssuer", EntryPoint = "Enter", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool Enter([In] IntPtr handle);

            /// <summary>
            /// The managed name differs from the export: this binds to GetState, whose int result
            /// P_IsIdle compares with 0.
            /// </summary>
            [DllImport("HandwheelIssuer", EntryPoint = "GetState", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            internal static extern int GetHandwheelIssuerState([In] IntPtr handle);

            [DllImport("HandwheelIssuer", EntryPoint = "Leave", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool Leave([In] IntPtr handle);

            [DllImport("HandwheelIssuer", EntryPoint = "Reset", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            internal static extern void Reset([In] IntPtr handle);

            [DllImport("HandwheelIssuer", EntryPoint = "SetFrp", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool SetFrp(IntPtr handle, double frp);

            [DllImport("HandwheelIssuer", EntryPoint = "GetFrp", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool GetFrp(IntPtr handle, ref double frp);

            /// <summary>
            /// Shares the managed name SetFrp with the declaration above, but the extra index
            /// parameter binds it to the SetSingleFrp export. GetFrp below pairs with GetSingleFrp
            /// in the same way.
            /// </summary>
            [DllImport("HandwheelIssuer", EntryPoint = "SetSingleFrp", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool SetFrp(IntPtr handle, int index, double frp);

            [DllImport("HandwheelIssuer", EntryPoint = "GetSingleFrp", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool GetFrp(IntPtr handle, int index, ref double frp);

            [DllImport("HandwheelIssuer", EntryPoint = "CmdIssuerAbort", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool CmdIssuerAbort(IntPtr handle);

            [DllImport("HandwheelIssuer", EntryPoint = "Map", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool Map([In] IntPtr handle, [In] IntPtr handleLua);

            /// <summary>
            /// Called directly from MapHwAxis, not through ExternalModule.Invoke.
            /// </summary>
            [DllImport("HandwheelIssuer", EntryPoint = "MapHwAxis", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool MapHwAxis([In] IntPtr handle, [In] IntPtr handleLua);
        }

        #endregion
        #endregion     
    }
}
