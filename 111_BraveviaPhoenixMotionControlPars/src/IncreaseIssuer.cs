using System;
using System.Runtime.InteropServices;

using Bravevia.Phoenix.NcCore;

using Bravevia.MotionControl;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.Protocol;

namespace Bravevia.Phoenix.MotionControl.ParseEngine
{
#pragma warning disable SA1300    // Elements must begin with upper-case letter

    /// <summary>
    /// 增量发令台类
    /// </summary>
    public class IncreaseIssuer : IManualIssuer, ICmdContext
    {
        /// <summary>
        /// 是否释放管理资源
        /// </summary>
        protected bool isDisposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="IncreaseIssuer" /> class.
        /// </summary>
        /// <param name="name">增量发令台的名称</param>
        public IncreaseIssuer(string name)
        {
            this.Name = name;
            // Name is stored first, and the native issuer is created from it. On the real-time
            // path no handle is created here: Handle stays IntPtr.Zero and Issuer stays unset
            // until BindIssuer.
            this.P_CreateIssuer(name);
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="IncreaseIssuer" /> class.
        /// 析构函数
        /// </summary>
        ~IncreaseIssuer()
        {
            // The finalizer passes false, but Dispose(bool) does not branch on disposing. The
            // native handle is therefore released the same way from either caller.
            this.Dispose(false);
        }

        /// <summary>
        /// Gets the command issuer.
        /// </summary>
        /// <value>The command issuer.</value>
        [VersionScope(Scope.Since600)]
        [Obsolete("CmdIssuer has been deprecated and is not supported after Phoenix 6.0.")]
        public IntPtr CmdIssuer
        {
            // CmdIssuer returns the same value as Handle, so both are zero on the real-time path.
            get { return this.Handle; }
        }

        /// <summary>
        /// Gets the handle.
        /// </summary>
        /// <value>The handle.</value>
        [VersionScope(Scope.Since600)]
        [Obsolete("Handle has been deprecated and is not supported after Phoenix 6.0.")]
        public IntPtr Handle
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the name.
        /// 增量发令台的名称
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the pointer to command issuer executing status.
        /// 载入读取命令函数Read()，返回读取命令函数Read()的指针
        /// </summary>
        /// <value>The read ptr.</value>
        [VersionScope(Scope.Since600)]
        [Obsolete("ReadPtr has been deprecated and is not supported after Phoenix 6.0.")]
        public IntPtr ReadPtr
        {
            get
            {
                // Each get goes through P_ReadPtr, which loads the library again on V5.
                return this.P_ReadPtr();
            }
        }

        /// <summary>
        /// Gets the pointer used to get count of undone commands.
        /// </summary>
        /// <value>The get down fifo count ptr.</value>
        [VersionScope(Scope.Since600)]
        [Obsolete("GetDownFifoCountPtr has been deprecated and is not supported after Phoenix 6.0.")]
        public IntPtr GetDownFifoCountPtr
        {
            // This property always returns IntPtr.Zero on both paths.
            get { return IntPtr.Zero; }
        }


        /// <summary>
        /// Gets or sets a value indicating whether the context is in auto mode.
        /// </summary>
        /// <value>Always <c>false</c>; the value set is ignored.</value>
        [VersionScope(Scope.Since600)]
        [Obsolete("IsAuto has been deprecated and is not supported after Phoenix 6.0.")]
        bool ICmdContext.IsAuto
        {
            get { return false; }
            // The setter discards the value, so IsAuto always reads false.
            set { }
        }

        /// <summary>
        /// 停止运动
        /// </summary>
        /// <returns>是否停止成功</returns>
        [VersionScope]
        public bool Abort()
        {
            // Abort and Stop reach different entry points: Abort calls CmdIssuerAbort or
            // Issuer.Abort, while Stop calls Leave.
            return this.P_Abort();
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // SuppressFinalize follows the release, so the finalizer does not run Dispose(false)
            // again for an object already disposed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 初始化增量发令台
        /// </summary>
        /// <param name="handleLua">lua的句柄</param>
        /// <returns>返回是否初始化成功</returns>
        [VersionScope(Scope.Since600)]
        [Obsolete("Initialize(IntPtr) has been deprecated and is not supported after Phoenix 6.0.")]
        public bool Initialize(IntPtr handleLua)
        {
            return this.P_Initialize(handleLua);
        }

        /// <summary>
        /// 返回增量发令台是否处于空闲状态
        /// </summary>
        /// <returns>增量发令台是否处于空闲状态</returns>
        [VersionScope]
        public bool IsIdle()
        {
            return this.P_IsIdle();
        }

        /// <summary>
        /// 通过地址映射,绑定四轴
        /// </summary>
        /// <param name="lua">指向Lua的指针</param>
        /// <returns>绑定是否成功</returns>
        [VersionScope(Scope.Since600)]
        [Obsolete("Map(Intptr) has been deprecated, please use Map(int[], int) after Phoenix 6.0")]
        public bool Map(IntPtr lua)
        {
            return this.P_Map(lua);
        }

        /// <summary>
        /// 通过地址映射,绑定指定的轴
        /// </summary>
        /// <param name="map">指定轴在板卡里的序列号</param>
        /// <param name="axisCount">绑定轴的数量</param>
        /// <returns>绑定是否成功</returns>
        [VersionScope(Scope.Since620)]
        public bool Map(int[] map, int axisCount)
        {
            // On V5 this overload returns true without binding anything. Real binding happens only
            // on the real-time path, after BindIssuer.
            return this.P_Map(map, axisCount);
        }

        /// <summary>
        /// 设置FRP
        /// </summary>
        /// <param name="frp">FRP</param>
        /// <returns>设置是否成功</returns>
        [VersionScope]
        public bool SetFrp(double frp)
        {
            // This overload sets every axis. The single-axis overload below sets one axis by
            // index.
            return this.P_SetFrp(frp);
        }

        /// <summary>
        /// 获取FRP
        /// </summary>
        /// <param name="frp">FRP</param>
        /// <returns>获取是否成功</returns>
        [VersionScope]
        public bool GetFrp(ref double frp)
        {
            // On the real-time path the value comes from axis 0 only.
            return this.P_GetFrp(ref frp);
        }

        /// <summary>
        /// 设置指定轴的FRP
        /// </summary>
        /// <param name="index">轴的下标</param>
        /// <param name="frp">FRP</param>
        /// <returns>设置是否成功</returns>
        [VersionScope]
        public bool SetFrp(Int32 index, double frp)
        {
            return this.P_SetFrp(index, frp);
        }

        /// <summary>
        /// 获取指定轴的FRP
        /// </summary>
        /// <param name="index">轴的下标</param>
        /// <param name="frp">FRP</param>
        /// <returns>获取是否成功</returns>
        [VersionScope]
        public bool GetFrp(Int32 index, ref double frp)
        {
            return this.P_GetFrp(index, ref frp);
        }

        /// <summary>
        /// 读取增量发令台的参数
        /// </summary>
        /// <param name="lua">指向Lua的指针</param>
        /// <returns>读取是否成功</returns>
        [VersionScope(Scope.Since600)]
        [Obsolete("ReadSetting(Intptr) has been deprecated, please use ReadSetting(string, out string) after Phoenix 6.0")]
        public bool ReadSetting(IntPtr lua)
        {
            return this.P_ReadSetting(lua);
        }

        /// <summary>
        /// 读取增量发令台的参数
        /// </summary>
        /// <param name="settingData">配置数据</param>
        /// <param name="msg">运行结果</param>
        /// <returns>读取是否成功</returns>
        [VersionScope(Scope.Since620)]
        public bool ReadSetting(string settingData, out string msg)
        {
            return this.P_ReadSetting(settingData, out msg);
        }

        /// <summary>
        /// 读取数控代码
        /// </summary>
        /// <param name="commandOut">命令存储位置的指针</param>
        /// <param name="size">命令的大小</param>
        /// <returns>是否成功读取</returns>
        [VersionScope]
        public bool ReadUpNcCode(IntPtr commandOut, uint size)
        {
            // The size argument is passed to the V5 native call. The real-time path compares it
            // with the fifo's own DataLen before reading.
            return this.P_ReadUpNcCode(commandOut, size);
        }

        /// <summary>
        /// 单轴点动
        /// </summary>
        /// <param name="axis">从零开始的轴编号</param>
        /// <param name="dir">方向指示</param>
        /// <returns>操作是否成功</returns>
        [VersionScope]
        public bool Run(Int32 axis, MotionDirection dir)
        {
            return this.P_Run(axis, dir);
        }

        /// <summary>
        /// 退出运动
        /// </summary>
        /// <returns>操作是否成功</returns>
        [VersionScope]
        public bool Stop()
        {
            return this.P_Stop();
        }

        /// <summary>
        /// 写出运行参数记录
        /// </summary>
        /// <param name="lua">指向Lua的指针</param>
        /// <returns>写操作是否成功</returns>
        [VersionScope(Scope.Since600)]
        [Obsolete("WriteSetting has been deprecated and is not supported after Phoenix 6.0.")]
        public bool WriteSetting(IntPtr lua)
        {
            return this.P_WriteSetting(lua);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.
        /// </param>
        [VersionScope]
        protected virtual void Dispose(bool disposing)
        {
            // This guard makes repeated Dispose calls no-ops. The flag is set only after P_Dispose
            // returns, so if P_Dispose throws, a later call tries the release again.
            if (this.isDisposed)
            {
                return;
            }

            this.P_Dispose();
            this.isDisposed = true;
        }

        /// <summary>
        /// 绑定虚拟发令台
        /// </summary>
        /// <param name="channelId">虚拟通道Id</param>
        /// <param name="numOfAxis">需要绑定的轴数</param>
        [VersionScope(Scope.Since620)]
        public void BindIssuer(int channelId, int numOfAxis)
        {
            // This must run before other real-time calls, which use the Issuer it assigns.
            this.P_BindIssuer(channelId, numOfAxis);
        }

        /// <summary>
        /// 实时增量发令台对象
        /// </summary>
        private RTIncreaseIssuer Issuer
        {
            get;
            set;
        }

        /// <summary>
        /// 创建增量发令台
        /// </summary>
        /// <param name="name">增量发令台名称</param>
        private void P_CreateIssuer(string name)
        {
            // Only the V5 native library owns an issuer object that must be created per instance.
            // The real-time path gets its issuer from BindIssuer instead.
            if (!DeviceProxy.IsV5)
            {
                return;
            }

            // The returned handle is not checked here. A zero handle is later skipped by
            // P_Dispose.
            this.Handle = ExternalModule.Invoke(() => { return NativeMethods.CreateIncreaseIssuer(name); });
        }

        /// <summary>
        /// 载入读取命令函数Read()，返回读取命令函数Read()的指针
        /// </summary>
        /// <returns>读取命令函数Read()的指针</returns>
        private IntPtr P_ReadPtr()
        {
            // Only V5 has a native Read entry point. The real-time path returns IntPtr.Zero.
            if (DeviceProxy.IsV5)
            {
                // This library name is the same as DLL_INCREASEISSUER used by the P/Invoke
                // declarations, so Read comes from the same module. Each ReadPtr access loads the
                // library again.
                var dllHandle = SafeNativeMethods.LoadLibrary("IncreaseIssuer");
                if (dllHandle == IntPtr.Zero)
                {
                    // Reading ReadPtr throws rather than returning zero when the library cannot be
                    // loaded. A zero from this property therefore means the real-time path, or a
                    // failed GetProcAddress.
                    throw new Exception("dllHandle == IntPtr.Zero");
                }

                return ExternalModule.Invoke(() => { return SafeNativeMethods.GetProcAddress(dllHandle, "Read"); });
            }

            return IntPtr.Zero;
        }

        /// <summary>
        /// 停止运动
        /// </summary>
        /// <returns>是否停止成功</returns>
        private bool P_Abort()
        {
            if (DeviceProxy.IsV5)
            {
                return ExternalModule.Invoke(() => { return NativeMethods.CmdIssuerAbort(this.Handle); });
            }
            else
            {
                // The real-time Abort returns nothing, so success is reported whenever Invoke
                // returns without throwing.
                ExternalModule.Invoke(() => { this.Issuer.Abort(); });
                return true;
            }
        }

        /// <summary>
        /// 初始化增量发令台
        /// </summary>
        /// <param name="handleLua">lua的句柄</param>
        /// <returns>返回是否初始化成功</returns>
        private bool P_Initialize(IntPtr handleLua)
        {
            // Short-circuit: on the real-time path the native call is never reached and success is
            // reported. On V5 the result is the native Initialize return.
            return (!DeviceProxy.IsV5) || ExternalModule.Invoke(() => { return NativeMethods.Initialize(this.Handle, handleLua); });
        }

        /// <summary>
        /// 返回增量发令台是否处于空闲状态
        /// </summary>
        /// <returns>增量发令台是否处于空闲状态</returns>
        private bool P_IsIdle()
        {
            if (DeviceProxy.IsV5)
            {
                // A state of 0 is read as idle, and any other value as busy. The real-time path
                // below uses the same convention.
                return ExternalModule.Invoke(() => { return NativeMethods.GetIncreaseIssuerState(this.Handle) == 0; });
            }
            else
            {
                // This path reads State directly without going through ExternalModule.Invoke,
                // unlike the other real-time calls. It also requires BindIssuer to have run.
                return this.Issuer.State == 0;
            }
        }

        /// <summary>
        /// 通过地址映射,绑定四轴
        /// </summary>
        /// <param name="lua">指向Lua的指针</param>
        /// <returns>绑定是否成功</returns>
        private bool P_Map(IntPtr lua)
        {
            // Same pattern as Initialize: the real-time path skips the native call and reports
            // true. Only V5 binds axes through the Lua pointer.
            return (!DeviceProxy.IsV5) || ExternalModule.Invoke(() => { return NativeMethods.Map(this.Handle, lua); });
        }

        /// <summary>
        /// 通过地址映射,绑定指定的轴
        /// </summary>
        /// <param name="map">指定轴在板卡里的序列号</param>
        /// <param name="axisCount">绑定轴的数量</param>
        /// <returns>绑定是否成功</returns>
        private bool P_Map(int[] map, int axisCount)
        {
            if (!DeviceProxy.IsV5)
            {
                ExternalModule.Invoke(() =>
                {
                    // Any result from Issuer.Map is not used. This method reports true on both
                    // paths whenever Invoke returns without throwing.
                    this.Issuer.Map(map, axisCount);
                });
            }

            // On the V5 path this overload binds nothing, and binding there only goes through
            // Map(IntPtr).
            return true;
        }

        /// <summary>
        /// 设置FRP
        /// </summary>
        /// <param name="frp">FRP</param>
        /// <returns>设置是否成功</returns>
        private bool P_SetFrp(double frp)
        {
            if (DeviceProxy.IsV5)
            {
                return ExternalModule.Invoke(() => { return NativeMethods.SetFrp(this.Handle, frp); });
            }
            else
            {
                var success = true;
                for (var i = 0; i < this.Issuer.AxisCount; i++)
                {
                    // The &= keeps the loop going after a failure, so every axis is still set. The
                    // result is true only if all succeed. For example, with three axes where the
                    // second fails: true, then false, then false stays false. With AxisCount of
                    // zero, nothing is set and the result is true.
                    success &= ExternalModule.Invoke(() => { return this.Issuer.SetFrp(i, frp); });
                }

                return success;
            }
        }

        /// <summary>
        /// 获取FRP
        /// </summary>
        /// <param name="frp">FRP</param>
        /// <returns>获取是否成功</returns>
        private bool P_GetFrp(ref double frp)
        {
            if (DeviceProxy.IsV5)
            {
                // The V5 getters call the native library directly, not through
                // ExternalModule.Invoke, and return its result unchanged.
                return NativeMethods.GetFrp(this.Handle, ref frp);
            }
            else
            {
                // The real-time path has no single overall FRP, so axis 0's value is reported as
                // the overall one. This needs at least one bound axis in SWAxes, and it always
                // reports success.
                frp = ExternalModule.Invoke(() => { return this.Issuer.SWAxes[0].Frp; });
                return true;
            }
        }

        /// <summary>
        /// 设置指定轴的FRP
        /// </summary>
        /// <param name="index">轴的下标</param>
        /// <param name="frp">FRP</param>
        /// <returns>设置是否成功</returns>
        private bool P_SetFrp(Int32 index, double frp)
        {
            if (DeviceProxy.IsV5)
            {
                return ExternalModule.Invoke(() => { return NativeMethods.SetFrp(this.Handle, index, frp); });
            }
            else
            {
                return ExternalModule.Invoke(() => { return this.Issuer.SetFrp(index, frp); });
            }
        }

        /// <summary>
        /// 获取指定轴的FRP
        /// </summary>
        /// <param name="index">轴的下标</param>
        /// <param name="frp">FRP</param>
        /// <returns>获取是否成功</returns>
        private bool P_GetFrp(Int32 index, ref double frp)
        {
            if (DeviceProxy.IsV5)
            {
                return NativeMethods.GetFrp(this.Handle, index, ref frp);
            }
            else
            {
                // The index is passed straight into SWAxes here, with no range check. Any return
                // is true; an out-of-range index surfaces as whatever the indexer throws.
                frp = ExternalModule.Invoke(() => { return this.Issuer.SWAxes[index].Frp; });
                return true;
            }
        }

        /// <summary>
        /// 读取增量发令台的参数
        /// </summary>
        /// <param name="lua">指向Lua的指针</param>
        /// <returns>读取是否成功</returns>
        private bool P_ReadSetting(IntPtr lua)
        {
            // The real-time path reports true without reading anything. Settings there come from
            // ReadSetting(string, out string).
            return (!DeviceProxy.IsV5) || ExternalModule.Invoke(() => { return NativeMethods.ReadSetting(this.Handle, lua); });
        }

        /// <summary>
        /// 读取增量发令台的参数
        /// </summary>
        /// <param name="settingData">配置数据</param>
        /// <param name="msg">运行结果</param>
        /// <returns>读取是否成功</returns>
        private bool P_ReadSetting(string settingData, out string msg)
        {
            // msg is an out parameter, so it must be set on every path before returning. The V5
            // path relies on this empty value.
            msg = string.Empty;

            // On the V5 path nothing is read and the result is true with msg left empty. On the
            // real-time path, msg carries whatever ReadSetting writes into it.
            return DeviceProxy.IsV5 || this.Issuer.ReadSetting(settingData, out msg);
        }

        /// <summary>
        /// 读取数控代码
        /// </summary>
        /// <param name="commandOut">命令存储位置的指针</param>
        /// <param name="size">命令的大小</param>
        /// <returns>是否成功读取</returns>
        private bool P_ReadUpNcCode(IntPtr commandOut, uint size)
        {
            if (DeviceProxy.IsV5)
            {
                return ExternalModule.Invoke(() => { return NativeMethods.ReadUpNcCode(this.Handle, commandOut, size); });
            }
            else
            {
                unsafe
                {
                    // UpFifo is a raw pointer into the controller's fifo, which is why this block
                    // needs unsafe. Read copies into the caller's buffer at commandOut, so that
                    // buffer must be large enough for DataLen bytes.
                    if ((uint)this.Issuer.UpFifo->DataLen > size)
                    {
                        return false;
                    }

                    return ExternalModule.Invoke(() => { return this.Issuer.UpFifo->Read((byte*)commandOut); });
                }
            }
        }

        /// <summary>
        /// 单轴点动
        /// </summary>
        /// <param name="axis">从零开始的轴编号</param>
        /// <param name="dir">方向指示</param>
        /// <returns>操作是否成功</returns>
        private bool P_Run(int axis, MotionDirection dir)
        {
            if (DeviceProxy.IsV5)
            {
                // The direction crosses the boundary as its integer value, so MotionDirection's
                // numbering must match what the native Run expects. The same applies to the
                // real-time Run below.
                return ExternalModule.Invoke(() => { return NativeMethods.Run(this.Handle, axis, (int)dir); });
            }
            else
            {
                return ExternalModule.Invoke(() => { return this.Issuer.Run(axis, (int)dir); });
            }
        }

        /// <summary>
        /// 退出运动
        /// </summary>
        /// <returns>操作是否成功</returns>
        private bool P_Stop()
        {
            if (DeviceProxy.IsV5)
            {
                // Stop is carried out by the native Leave entry point, not by a call named Stop.
                return ExternalModule.Invoke(() => { return NativeMethods.Leave(this.Handle); });
            }
            else
            {
                // Stop maps to Leave on both paths. On the real-time path, true only means Invoke
                // returned without throwing.
                ExternalModule.Invoke(() => { this.Issuer.Leave(); });
                return true;
            }
        }

        /// <summary>
        /// 写出运行参数记录
        /// </summary>
        /// <param name="lua">指向Lua的指针</param>
        /// <returns>写操作是否成功</returns>
        private bool P_WriteSetting(IntPtr lua)
        {
            // The real-time path reports true without writing anything. Only V5 passes the Lua
            // pointer to the native library.
            return (!DeviceProxy.IsV5) || ExternalModule.Invoke(() => { return NativeMethods.WriteSetting(this.Handle, lua); });
        }

        /// <summary>
        /// release unManaged resources
        /// </summary>
        private void P_Dispose()
        {
            // Nothing is released on the real-time path, or when the handle is zero. That zero can
            // come from a creation that returned zero or from an earlier release.
            if (DeviceProxy.IsV5 && this.Handle != IntPtr.Zero)
            {
                ExternalModule.Invoke(() => { return NativeMethods.DeleteIncreaseIssuer(this.Handle); });
                // Zeroing the handle after deletion keeps a second P_Dispose from deleting the
                // same native object again.
                this.Handle = IntPtr.Zero;
            }
        }

        private void P_BindIssuer(int channelId, int numOfAxis)
        {
            if (!DeviceProxy.IsV5)
            {
                // On the real-time path this is the only place Issuer is assigned, so BindIssuer
                // must run before any other call there; until then Issuer is null. Calling it
                // again replaces the previous binding. On the V5 path the call does nothing.
                this.Issuer = DeviceProxy.RTCNC.BindIncreaseIssuer(channelId, numOfAxis);
            }
        }

        /// <summary>
        /// DllImport
        /// </summary>
        private class NativeMethods
        {
            /// <summary>
            /// IncreaseIssuer的Dll名称
            /// </summary>
            internal const string DLL_INCREASEISSUER = "IncreaseIssuer";

            /// <summary>
            /// 创建增量发令台
            /// </summary>
            /// <param name="name">增量发令台名称</param>
            /// <returns>增量发令台句柄</returns>
            [DllImport(DLL_INCREASEISSUER, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            internal static extern IntPtr CreateIncreaseIssuer(
            [In][MarshalAs(UnmanagedType.LPStr)] string name);

            /// <summary>
            /// 删除增量发令台
            /// </summary>
            /// <param name="handle">增量发令台句柄</param>
            /// <returns>操作是否成功</returns>
            [DllImport(DLL_INCREASEISSUER, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            internal static extern IntPtr DeleteIncreaseIssuer(
                [In] IntPtr handle);

            /// <summary>
            /// 初始化增量发令台
            /// </summary>
            /// <param name="handle">增量发令台句柄</param>
            /// <param name="handleLua">Lua句柄 </param>
            /// <returns>操作是否成功</returns>
            [DllImport(DLL_INCREASEISSUER, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool Initialize(
                [In] IntPtr handle, [In] IntPtr handleLua);

            /// <summary>
            /// 读取增量发令台的参数
            /// </summary>
            /// <param name="handle">增量发令台句柄</param>
            /// <param name="handleLua">Lua句柄</param>
            /// <returns>操作是否成功</returns>
            [DllImport(DLL_INCREASEISSUER, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool ReadSetting(
                [In] IntPtr handle, [In] IntPtr handleLua);

            /// <summary>
            /// 读取数控代码
            /// </summary>
            /// <param name="handle">增量发令台句柄</param>
            /// <param name="commandOut">命令存储位置的指针</param>
            /// <param name="size">命令的大小</param>
            /// <returns>是否成功读取</returns>
            [DllImport(DLL_INCREASEISSUER, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool ReadUpNcCode(
                [In] IntPtr handle, [In][Out] IntPtr commandOut, [In] uint size);

            /// <summary>
            /// 写出运行参数记录
            /// </summary>
            /// <param name="handle">增量发令台句柄</param>
            /// <param name="handleLua">Lua句柄</param>
            /// <returns>操作是否成功</returns>
            [DllImport(DLL_INCREASEISSUER, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool WriteSetting(
                [In] IntPtr handle, [In] IntPtr handleLua);

            /// <summary>
            /// 点动
            /// </summary>
            /// <param name="handle">增量发令台句柄</param>
            /// <param name="index">轴的序号</param>
            /// <param name="direction">运动方向</param>
            /// <returns>操作是否成功</returns>
            [DllImport(DLL_INCREASEISSUER, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool Run(
                [In] IntPtr handle, [In] int index, [In] int direction);

            /// <summary>
            /// 重置
            /// </summary>
            /// <param name="handle">增量发令台句柄</param>
            [DllImport(DLL_INCREASEISSUER, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            internal static extern void Reset(
                [In] IntPtr handle);

            /// <summary>
            /// 设置FRP
            /// </summary>
            /// <param name="handle">增量发令台句柄</param>
            /// <param name="frp">需要设置的frp值</param>
            /// <returns>操作是否成功</returns>
            [DllImport(DLL_INCREASEISSUER, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool SetFrp(IntPtr handle, double frp);

            /// <summary>
            /// 获取FRP
            /// </summary>
            /// <param name="handle">增量发令台句柄</param>
            /// <param name="frp">获取的frp</param>
            /// <returns>操作是否成功</returns>
            [DllImport(DLL_INCREASEISSUER, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool GetFrp(IntPtr handle, ref double frp);

            /// <summary>
            /// 设置指定轴的FRP
            /// </summary>
            /// <param name="handle">增量发令台句柄</param>
            /// <param name="index">轴的下标</param>
            /// <param name="frp">需要设置的frp值</param>
            /// <returns>操作是否成功</returns>
            [DllImport(DLL_INCREASEISSUER, EntryPoint = "SetSingleFrp", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool SetFrp(IntPtr handle, int index, double frp);

            /// <summary>
            /// 获取指定轴的FRP
            /// </summary>
            /// <param name="handle">增量发令台句柄</param>
            /// <param name="index">轴的下标</param>
            /// <param name="frp">获取的frp</param>
            /// <returns>操作是否成功</returns>
            [DllImport(DLL_INCREASEISSUER, EntryPoint = "GetSingleFrp", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool GetFrp(IntPtr handle, int index, ref double frp);

            /// <summary>
            /// 获取状态
            /// </summary>
            /// <param name="handle">增量发令台句柄</param>
            /// <returns>状态</returns>
            [DllImport(DLL_INCREASEISSUER, EntryPoint = "GetState", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            internal static extern int GetIncreaseIssuerState([In] IntPtr handle);

            /// <summary>
            /// 急停
            /// </summary>
            /// <param name="handle">增量发令台句柄</param>
            /// <returns>操作是否成功</returns>
            [DllImport(
                DLL_INCREASEISSUER,
                CharSet = CharSet.Ansi,
                CallingConvention = CallingConvention.Cdecl,
                BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool CmdIssuerAbort(IntPtr handle);

            /// <summary>
            /// 退出
            /// </summary>
            /// <param name="handle">增量发令台句柄</param>
            /// <returns>操作是否成功</returns>
            [DllImport(
                DLL_INCREASEISSUER,
                CharSet = CharSet.Ansi,
                CallingConvention = CallingConvention.Cdecl,
                BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool Leave(IntPtr handle);

            /// <summary>
            /// 绑定轴
            /// </summary>
            /// <param name="handle">增量发令台句柄</param>
            /// <param name="handleLua">Lua句柄</param>
            /// <returns>操作是否成功</returns>
            [DllImport(DLL_INCREASEISSUER, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
            [return: MarshalAs(UnmanagedType.I1)]
            internal static extern bool Map(
                [In] IntPtr handle, [In] IntPtr handleLua);
        }
    }

#pragma warning restore SA1300    // Elements must begin with upper-case letter
}
