using System;
using System.Runtime.InteropServices;

namespace Bravevia.Phoenix.MotionControl.BusServo
{
    /// <summary>
    /// 真正的管理器类
    /// </summary>
    class ServoManagerNative : IDisposable
    {            
        #region 成员变量
        private IntPtr handle;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ServoManagerNative()
        {
            // Every method below passes this handle, which is fetched only once, here.
            handle = NativeMethods.Manager_GetInstance();
        }
        #endregion
        
        /// <summary>
        /// 获取最后一次接口调用时的错误消息
        /// </summary>
        /// <returns></returns>
        public string GetLastError()
        {
            // The native text is copied into a managed string, and a zero pointer gives null.
            return Marshal.PtrToStringAnsi(NativeMethods.Manager_GetLastError(handle));
        }

        /// <summary>
        /// 设置工作目录
        /// </summary>
        /// <param name="workDir"></param>
        /// <returns></returns>
        public bool SetWorkDir(string workDir)
        {
            // The string is copied into unmanaged memory in the system ANSI code page, so
            // characters outside that page do not reach the native side unchanged.
            return NativeMethods.Manager_SetWorkDir(handle, Marshal.StringToHGlobalAnsi(workDir));
        }

        /// <summary>
        /// 设置语言
        /// </summary>
        /// <param name="lang"></param>
        /// <returns></returns>
        public bool SetLang(string lang)
        {
            return NativeMethods.Manager_SetLang(handle, Marshal.StringToHGlobalAnsi(lang));
        }

        /// <summary>
        /// 设置总线服务器周期执行时间（单位ms）
        /// </summary>
        /// <param name="servoCycle">1～50</param>
        /// <returns></returns>
        public bool SetCycle(int servoCycle)
        {
            return NativeMethods.Manager_SetCycle(handle, servoCycle);
        }

        /// <summary>
        /// 设置通讯服务器周期执行时间（单位ms）
        /// </summary>
        /// <param name="phxCycle">1～50</param>
        /// <returns></returns>
        public bool SetPhxCycle(int phxCycle)
        {
            return NativeMethods.Manager_SetPhxCycle(handle, phxCycle);
        }

        /// <summary>
        /// 设置数据缓冲区
        /// </summary>
        /// <param name="downFifo"></param>
        /// <param name="upFifo"></param>
        /// <returns></returns>
        public bool SetFifo(IntPtr downFifo, IntPtr upFifo)
        {
            return NativeMethods.Manager_SetFifo(handle, downFifo, upFifo);
        }

        /// <summary>
        /// 添加CANopen伺服
        /// </summary>
        /// <param name="order"></param>
        /// <param name="slaveId"></param>
        /// <param name="defModel"></param>
        /// <returns></returns>
        public IntPtr AddServo(int order, int slaveId, string defModel = null)
        {
            // When defModel is null, StringToHGlobalAnsi gives IntPtr.Zero, so the native call
            // receives a null pointer for the model.
            return NativeMethods.Manager_AddServo(handle, order, slaveId, Marshal.StringToHGlobalAnsi(defModel));
        }

        /// <summary>
        /// 获取CANopen伺服服务
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public IntPtr GetServoServices(int order)
        {
            return NativeMethods.Manager_GetServoServices(handle, order);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <returns></returns>
        public bool Initialize()
        {
            // When this returns false, GetLastError gives the reason, as long as no other
            // interface call has been made in between.
            return NativeMethods.Manager_Initialize(handle);
        }

        /// <summary>
        /// 反初始化
        /// </summary>
        public void UnInitialize()
        {
            NativeMethods.Manager_UnInitialize(handle);
        }

        /// <summary>
        /// 是否已经初始化
        /// </summary>
        /// <returns></returns>
        public bool IsInitialized()
        {
            return NativeMethods.Manager_IsInitialized(handle);
        }

        /// <summary>
        /// 连接
        /// </summary>
        /// <returns></returns>
        public bool Connect()
        {
            return NativeMethods.Manager_Connect(handle);
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        public void Disconnect()
        {
            NativeMethods.Manager_Disconnect(handle);
        }

        /// <summary>
        /// 是否已经连接
        /// </summary>
        /// <returns></returns>
        public bool IsConnected()
        {
            return NativeMethods.Manager_IsConnected(handle);
        }

        /// <summary>
        /// 设置初始化参数
        /// </summary>
        /// <param name="addrType">1：按位置，2：按NodeID，3：按UUID</param>
        /// <param name="syncShiftTimeEnable">是否启用同步，详细可参考使用说明</param>
        /// <param name="syncShiftTime">同步时间，单位ms</param>
        /// <returns></returns>
        public bool SetInitConfig(int addrType, bool syncShiftTimeEnable, int syncShiftTime)
        { 
            return NativeMethods.Manager_SetInitConfig(handle, addrType, syncShiftTimeEnable, syncShiftTime);
        }

        /// <summary>
        /// 设置日志回调
        /// </summary>
        /// <param name="hook"></param>
        public void SetLogHook(LogHook hook)
        {
            // The native side keeps only this function pointer, which stays valid only while the
            // hook delegate is reachable, so the caller must hold a reference to the hook for as
            // long as logging can happen.
            IntPtr h = Marshal.GetFunctionPointerForDelegate(hook);
            NativeMethods.Manager_SetLogHook(handle, h);
        }      
     
        #region 带构造函数的非托管类所需的函数
        public void Dispose()
        {
            // Afterwards the handle is IntPtr.Zero, and any later call through this object passes
            // a zero handle to the native side.
            if (!handle.Equals(IntPtr.Zero))
                handle = IntPtr.Zero;
        }
        #endregion

        #region 析构函数
        /// <summary>
        /// 析构函数
        /// </summary>
        ~ServoManagerNative()
        {
            Dispose();
        }
        #endregion
    }
}
