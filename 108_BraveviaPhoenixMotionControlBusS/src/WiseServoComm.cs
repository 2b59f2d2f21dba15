/*
 * Wraps the per-servo native objects in managed classes, each of which keeps one handle fixed at
 * construction and forwards it with the other arguments to NativeMethods. ServoServicesNative sits
 * at the top: besides connecting, disconnecting and SDO transfer, it returns nint handles for the
 * common, parameter, alert, adjust and register objects, the kind of handle that ServoCommNative,
 * ServoParamNative and the other wrappers take. ServoCommNative covers mode, motion commands,
 * monitor slots and status flags. ServoParamNative covers the parameter walk, reads, writes,
 * import, export and factory reset. Native strings are converted with Marshal.PtrToStringAnsi.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Bravevia.Phoenix.MotionControl.Core;

namespace Bravevia.Phoenix.MotionControl.BusServo
{
    class ServoCommNative
    {
        readonly nint handle;
        //构造
        public ServoCommNative(nint commonPtr)
        {
            handle = commonPtr;
        }

        //获取伺服站号
        public int GetSlaveID()
        {
            return NativeMethods.Comm_GetSlaveID(handle);
        }

        //获取伺服型号
        public string GetServoModel()
        {
            // Marshal.PtrToStringAnsi returns null when it gets IntPtr.Zero, so a missing model
            // reads as null.
            return Marshal.PtrToStringAnsi(NativeMethods.Comm_GetServoModel(handle));
        }

        //获取电机型号
        public string GetMotorModel()
        {
            return Marshal.PtrToStringAnsi(NativeMethods.Comm_GetMotorModel(handle));
        }

        //伺服是否连接
        public bool IsConnected()
        {
            // IsConnected alone checks handle for zero, and the && stops there, so a zero handle
            // gives false without reaching native code.
            return handle!=IntPtr.Zero && NativeMethods.Comm_IsConnected(handle);
        }

        //设置伺服工作模式
        public bool SetMotionMode(MotionMode nMode)
        {
            return NativeMethods.Comm_SetMotionMode(handle, nMode);
        }

        //获取伺服工作模式
        public MotionMode GetMotionMode()
        {
            return NativeMethods.Comm_GetMotionMode(handle);
        }


        //设置速度伺服下压缩环开、关
        public bool SetSVMod(bool on)
        {
            return NativeMethods.Comm_SetSVMod(handle, on);
        }

        //下发点位指令
        //posingSpeed 点位速度
        //posingAngle 点位角度
        //posingMethod 点位方式
        //acceleration 加速度
        //deceleration 减速度
        //singleTurnPulseNum 单转脉冲数
        public bool SetPosingParam(uint posingSpeed, int posingAngle, PosingMethod posingMethod,
            uint acceleration, uint deceleration, uint singleTurnPulseNum)
        { 
            // Calls the V2 native entry with all six values in the same order; no range check is
            // made here, so a negative posingAngle or a zero singleTurnPulseNum reaches native
            // code as is.
            return NativeMethods.Comm_SetPosingParamV2(handle, posingSpeed, posingAngle, posingMethod,
                acceleration, deceleration, singleTurnPulseNum);
        }

        //获取点位零点编码器值
        public int GetPosingEncoderZero() 
        {
            return NativeMethods.Comm_GetPosingEncoderZero(handle);
        }

        //点位是否完成
        public bool IsPosingFinish()
        {
            return NativeMethods.Comm_IsPosingFinish(handle);
        }
       
        //零速信号状态
        public bool IsZeroSpeed() 
        {
            return NativeMethods.Comm_IsZeroSpeed(handle);
        }

        //速度匹配信号状态
        public bool IsVelocityCoincidence() 
        {
            return NativeMethods.Comm_IsVelocityCoincidence(handle);
        }

        //设置点动参数
        public bool SetJogParam(ref JogParam jogParam, int len)
        {
            // jogParam is passed by reference and len is passed next to it unchanged; this wrapper
            // does not work out the length itself.
            return NativeMethods.Comm_SetJogParam(handle, ref jogParam, len);
        }


        //设置监视器配置
        public bool SetMonitorOption(int slot, MonitorOption monOption)
        {
            // slot picks which monitor entry is configured, and GetMonitorData reads back by the
            // same slot number.
            return NativeMethods.Comm_SetMonitorOption(handle, slot, monOption);
        }

        //获取反馈信息
        public int GetFeedBack() 
        {
            return NativeMethods.Comm_GetFeedBack(handle);
        }
        
        //获取累计下发值
        public int GetSendTotal() 
        {
            return NativeMethods.Comm_GetSendTotal(handle);
        }

        //获取监视器值
        public int GetMonitorData(int slot)
        {
            return NativeMethods.Comm_GetMonitorData(handle, slot);
        }

        //获取速度换算参数
        public bool GetVelocityConversion(ref int numerator, ref int denomintor, ref int constant)
        {
            // All three conversion values come back through ref parameters; the bool is the native
            // result, so on false the caller's variables hold whatever the native side left in
            // them.
            return NativeMethods.Comm_GetVelocityConversion(handle, ref numerator, ref denomintor, ref constant);
        }


        //伺服使能信号是否打开
        public bool IsSVON()
        {
            return NativeMethods.Comm_IsSVON(handle);
        }
        
        //电机抱闸是否松开
        public bool IsBrkLoose()
        {
            return NativeMethods.Comm_IsBrkLoose(handle);
        }

        //伺服是否报警
        public bool IsAlarm()
        {
            return NativeMethods.Comm_IsAlarm(handle);
        }

        //获取报警ID
        public int GetAlarmID()
        {
            return NativeMethods.Comm_GetAlarmID(handle);
        }

        //是否有警告
        public bool IsWarning()
        {
            return NativeMethods.Comm_IsWarning(handle);
        }

        //伺服是否有上电报警
        public bool IsPonAlarm()
        {
            return NativeMethods.Comm_IsPonAlarm(handle);
        }

        //电源上电是否报警
        public bool IsPonWarn()
        {
            return NativeMethods.Comm_IsPonWarn(handle);
        }

        //动力线是否报警
        public bool IsSlaveLost()
        {
            return NativeMethods.Comm_IsSlaveLost(handle);
        }

        //绝对值报警状态停止
        public bool IsAbsAlarm()
        {
            return NativeMethods.Comm_IsAbsAlarm(handle);
        }
    }

    /// <summary>
    /// 参数设置与读取
    /// </summary>
    class ServoParamNative
    {
        readonly nint handle;
        //构造
        public ServoParamNative(nint paramPtr)
        {
            handle = paramPtr;
        }

        //返回参数库加载及语法解析结果
        public ServoParamLibraryLoadResult GetOpenFileState()
        {
            return NativeMethods.Param_GetOpenFileState(handle);
        }

        //获取有语法错误文本行
        public string GetErrorLine(ref int line)
        {
            var data = NativeMethods.Param_GetErrorLine(handle, ref line);
            return Marshal.PtrToStringAnsi(data);
        }

        //获取第一参数句柄
        public unsafe ParamInfo* GetFirstParam()
        {
           // The walk over parameters starts here. GetNextParam takes no position argument, so the
           // position in the walk is kept behind handle and not in this class.
           return (ParamInfo*)NativeMethods.Param_GetFirstParam(handle);
        }

        //获取下一参数句柄
        public unsafe ParamInfo* GetNextParam()
        {
            return  (ParamInfo*)NativeMethods.Param_GetNextParam(handle);
        }

        //获取参数值通过参数句柄
        public unsafe bool GetParamValue(ParamInfo* @params, ref int value, bool refresh)
        {
            // refresh is passed straight to native code; this overload reads through ref value,
            // while the nint overload below hands over the address of a caller buffer instead.
            return NativeMethods.Param_GetParamValue(handle, (IntPtr)@params, ref value, refresh);
        }

        public unsafe bool GetParamValue(ParamInfo* @params, nint value, bool refresh)
        {
            return NativeMethods.Param_GetParamValueEx(handle, (IntPtr)@params, value, refresh);
        }


        //获取参数值通过参数ID
        public bool GetParamValueById(int id, ref int value, bool refresh)
        {
            return NativeMethods.Param_GetParamValueByID(handle, id, ref value, refresh);
        }

        //设置参数值通过参数句柄
        public unsafe bool SetParamValue(ParamInfo* param, int value)
        {
            // A plain int argument binds to this overload, while an nint value selects the Ex
            // entry below.
            return NativeMethods.Param_SetParamValue(handle, ( IntPtr)param, value);
        }

        public unsafe bool SetParamValue(ParamInfo* param, nint value)
        {
            return NativeMethods.Param_SetParamValueEx(handle, (IntPtr)param,  value);
        }

        //设置参数值通过参数ID
        public bool SetParamValueById(int id, int value)
        {
            return NativeMethods.Param_SetParamValueByID(handle, id, value);
        }

        //设置参数值无EEPROM
        public unsafe bool SetParamValueWithoutEEPROM(ParamInfo* @params, int value)
        {
            // Takes the same arguments as SetParamValue but calls the separate WithoutEEPROM
            // native entry.
            return NativeMethods.Param_SetParamValueWithoutEEPROM(handle, (IntPtr)@params, value);
        }

        //设置参数值无EEPROM通过参数ID
        public bool SetParamValueByIdWithoutEEPROM(int id, int value)
        {
            return NativeMethods.Param_SetParamValueByIDWithoutEEPROM(handle, id, value);
        }

        //刷新参数值
        public void InvalidParamValues()
        {
            NativeMethods.Param_InvalidParamValues(handle);
        }

        //设置GetValue时钩子
        public void SetHook(GetValueHook hook, nint data)
        {
            // The function pointer alone does not keep hook alive, so the caller keeps the
            // delegate reachable until ReleaseHook; data is passed through unchanged.
            nint cb = Marshal.GetFunctionPointerForDelegate(hook);
            NativeMethods.Param_SetHook(handle, cb, data);
        }

        //释放GetValue时钩子
        public void ReleaseHook()
        {
            NativeMethods.Param_ReleaseHook(handle);
        }

        //导出参数
        public void ExportParam()
        {
            // ExportParam takes no buffer; the exported id and value pairs are read with
            // GetExportState, which takes the caller's idValues array and count.
            NativeMethods.Param_ExportParam(handle);
        }

        //导入参数
        public unsafe void ImportParam(ParamIdValue* idValues, int count)
        {
            // idValues points to count entries owned by the caller; as an unmanaged pointer it
            // stays valid only while the caller keeps that memory fixed.
            NativeMethods.Param_ImportParam(handle, (IntPtr)idValues, count);
        }

        //恢复出厂设置即下载固件参数
        public bool FactoryReset()
        {
            return NativeMethods.Param_FactoryReset(handle);
        }

        //获取导出参数状态
        public unsafe ServoParamBackupState GetExportState(ref int rate, ParamIdValue* idValues, ref int count)
        {
            return NativeMethods.Param_GetExportState(handle, ref rate, (IntPtr)idValues, ref count);
        }

        public unsafe ServoParamBackupState GetExportState(ref int rate, ParamIdValue* idValues, ref int count,
            int* invalidParams, int invalidCount)
        {
            // The longer overloads add a pointer to invalidCount int entries, passed to the
            // WithInvalidID native entries together with the rate and count outputs.
            return NativeMethods.Param_GetExportStateWithInvalidID(handle, ref rate, (IntPtr)idValues, ref count, (IntPtr)invalidParams, invalidCount);
        }

        //获取导入参数状态
        public ServoParamBackupState GetImportState(ref int rate, ref int count)
        {
            return  NativeMethods.Param_GetImportState(handle, ref rate,  ref count);
        }

        public unsafe ServoParamBackupState GetImportState(ref int rate, ref int count,
            int* invalidParams, int invalidCount)
        {
            return NativeMethods.Param_GetImportStateWithInvalidID(handle, ref rate, ref count,(IntPtr) invalidParams, invalidCount);
        }

        //获取恢复出厂设置状态
        public ServoParamBackupState GetFactoryResetState(ref int rate)
        {
            return  NativeMethods.Param_GetFactoryResetState(handle, ref rate);
        }
    }

    /// <summary>
    /// 服务提供，初始化及SDO操作。
    /// </summary>
    class ServoServicesNative
    {
        readonly nint handle;
        //构造
        public ServoServicesNative(nint servicePtr)
        {
            handle= servicePtr;
        }

        public int GetOrder()
        {
            return NativeMethods.Services_GetOrder(handle);
        }

        //连接伺服
        public void Connect()
        {
            NativeMethods.Services_Connect(handle);
        }

        //断开伺服
        public void Disconnect()
        {
            NativeMethods.Services_Disconnect(handle);
        }
        
        //获取常用接口
        public nint GetComm()
        {
            return NativeMethods.Services_GetComm(handle);
        }

        //获取参数接口
        public nint GetParam()
        {
            return NativeMethods.Services_GetParam(handle);
        }

        //获取报警接口
        public nint GetAlert()
        {
            return NativeMethods.Services_GetAlert(handle);
        }

        //获取雅安调谐接口
        public nint M2YasGetAdj() 
        {
            return NativeMethods.Services_GetM2YaskawaAdj(handle);
        }

        //获取维深调谐接口
        public nint M2WiseGetAdj()
        {
            return NativeMethods.Services_GetM2WiseAdj(handle);
        }
        
        //获取维深注册接口
        public nint M2WiseGetRigister()
        {
            return NativeMethods.Services_GetM2WiseRigister(handle);
        }

        /// <summary>
        /// 读取伺服SDO
        /// </summary>
        /// <param name="index">索引</param>
        /// <param name="subIndex">子索引</param>
        /// <param name="size">数据大小</param>
        /// <param name="dataOut">返回数据</param>
        /// <returns></returns>
        public SDO_ERRCODE ReadSdo(int index, int subIndex, int size, out byte[] dataOut)
        {
            // dataOut is allocated at size bytes before the call so native code can fill it; a
            // negative size throws before anything is read.
            dataOut= new byte[size];

            int ret=NativeMethods.Services_ReadSdo(handle, index, subIndex, size, dataOut);

            // The filled buffer is returned in reverse order: if native code writes 01 02 03 04,
            // dataOut holds 04 03 02 01. The reversal happens even when ret reports an error.
            dataOut = dataOut.AsEnumerable().Reverse().ToArray();

            // The raw int from native code is cast to SDO_ERRCODE without a range check, so an
            // unknown code keeps its number.
            return (SDO_ERRCODE)ret;
        }

        /// <summary>
        /// 下发伺服SDO
        /// </summary>
        /// <param name="index">索引</param>
        /// <param name="subIndex">子索引</param>
        /// <param name="size">数据大小</param>
        /// <param name="dataToWrite">数据内容</param>
        /// <param name="bIsSync">是否是同步指令</param>
        /// <returns></returns>
        public SDO_ERRCODE WriteSdo(int index, int subIndex, int size, byte[] dataToWrite, bool bIsSync)
        {
            // The caller's bytes are reversed first, mirroring ReadSdo; a null dataToWrite throws
            // here.
            byte[] dataByte = dataToWrite.AsEnumerable().Reverse().ToArray();
            // The reversed copy is then padded with zeros or cut to size: for the bytes AA BB and
            // size 4 the buffer sent is BB AA 00 00, and for five bytes and size 4 the first
            // original byte is dropped.
            Array.Resize( ref dataByte,size);
            int ret = NativeMethods.Services_WriteSdo(handle, index, subIndex, size, dataByte, bIsSync);
            return (SDO_ERRCODE)ret;
        }
    }
}
