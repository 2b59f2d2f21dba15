using System;
using System.Runtime.InteropServices ;

namespace Bravevia.Phoenix.MotionControl.BusServo
{
    /// <summary>
    /// 伺服类型
    /// </summary>
    public enum ServoType
    {
        /// <summary>
        /// INVALID is pinned to -1 so the first real model starts at 0; models after it are
        /// numbered by position, so insert new ones only at the end.
        /// </summary>
        INVALID = -1,
        YASKAWA_5,
        YASKAWA_7,
        WISE ,
        WISE_EC,
        MBDH,
        MBDL,
        YASKAWA_M,
        CSPCSV,
        CSPCSV_WH,
        MEGMEET_SPS,
        MEGMEET_S6
    }
    /// <summary>
    /// Order must follow the nSize codes in ParamInfo, from 0 for char to 7 for float.
    /// </summary>
    internal enum ServoParamDataType
    {
        SPDT_CHAR ,
        SPDT_SBYTE ,
        SPDT_BYTE ,
        SPDT_INT16 ,
        SPDT_UINT16 ,
        SPDT_INT32 ,
        SPDT_UINT32 ,

        SPDT_SINGLE 
    }
    /// <summary>
    /// Positions 0, 1 and 2 match the normal, function and monitor codes of ParamInfo.nValueType.
    /// </summary>
    internal enum ServoParamValueType
    {
        ServoparamValuetypeNormal ,
        ServoparamValuetypeFunction ,
        ServoparamValuetypeMonitor ,
    }
    /// <summary>
    /// 载入文件的结果
    /// </summary>
    internal enum ServoParamLibraryLoadResult
    {
        //载入成功
        ServoparamLibraryLoadSucceed = 0 ,
        SERVOPARAM_LIBRARY_LOAD_RESULT_OK = ServoparamLibraryLoadSucceed,
        //载入失败-打开文件失败
        ServoparamLibraryOpenFailed ,
        //载入失败-数据太长
        ServoparamLibraryTooLarge ,
        //载入失败-读取出错
        ServoparamLibraryReadFailed ,
        //载入失败-解析出错
        ServoparamLibraryParseFailed ,
        //载入失败-超过呢个管理的最大数量
        ServoparamLibraryTooMuchAxes ,
    }

    /// <summary>
    /// 参数设置函数上下文准备完毕时的操作过程
    /// </summary>
    public enum ParamOperation
    {
        /// <summary>
        /// Numbered explicitly because these values cross into native code through ParamReadyHook.
        /// </summary>
        PARAM_OPERATION_ESTIMATE_INERTIA_READY = 0,   // 惯量估算就绪
        PARAM_OPERATION_SET_RIGID_READY = 1,          // 设置刚性就绪
        PARAM_OPERATION_REFRESH = 2,                  // 刷新参数就绪
        PARAM_OPERATION_SAVE_PRM_WR = 3,              // 伺服参数保存就绪
        PARAM_OPERATION_SAVE_PPRM_WR = 4,             // 伺服参数(只读)保存就绪
    }

    /// <summary>
    /// 参数数据类型
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct ParamInfo
    {
        /// <summary>
        /// 参数ID
        /// </summary>
        public int nID;
        /// <summary>
        /// 参数是否常用
        /// </summary>
        public byte nUsual;
        /// <summary>
        /// 参数是否需要重新启动
        /// </summary>
        public byte nEffect;
        /// <summary>
        /// 参数值类型 0:正常   1:功能   2:监控
        /// </summary>
        public byte nValueType;
        /// <summary>
        /// 参数类型  0:char  1:signed byte  2:byte  3:int16  4:uint16  5:int32  6:uint32  7:float
        /// </summary>
        public byte nSize;
        /// <summary>
        /// 参数范围最小值
        /// </summary>
        public Int32 nMin;                                      
        /// <summary>
        /// 参数范围最大值
        /// </summary>
        public Int32 nMax;                                       
        /// <summary>
        /// 参数ID, 伺服下载参数备查
        /// </summary>
        public readonly IntPtr pszID;
        /// <summary>
        /// 参数单位, 可安全为 null
        /// </summary>
        public readonly IntPtr pszUnit;           
        /// <summary>
        /// 参数说明, 可安全为 null
        /// </summary>
        public readonly IntPtr pszName;
        /// <summary>
        /// UTF-8格式 参数单位, 可安全为 null
        /// </summary>
        public readonly IntPtr pszUnitUTF8;           
        /// <summary>
        /// UTF-8格式 参数说明, 可安全为 null
        /// </summary>
        public readonly IntPtr pszNameUTF8;
        /// <summary>
        /// 倍率（目前已废弃，默认1）
        /// </summary>
        internal readonly Int32 nMultiple;
        /// <summary>
        /// 本地伺服编号（从0开始，目前都为0）
        /// </summary>
        internal readonly Int32 nLocalServoNo;
        /// <summary>
        /// 数值类型
        /// </summary>
        internal readonly byte nDataType;
        /// <summary>
        /// 参数可使用最小值（预留）
        /// </summary>
        internal unsafe fixed byte nMinEx[8];
        /// <summary>
        /// 参数可使用最大值（预留）
        /// </summary>
        internal unsafe fixed byte nMaxEx[8];
    }

    /// <summary>
    /// 操作参数回调函数
    /// </summary>
    /// <param name="nOperation_">操作</param>
    /// <param name="pHookData_">参数指针</param>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void ParamReadyHook(ParamOperation nOperation_, IntPtr pHookData_);

    /// <summary>
    /// <para>参数设置ID及参数信息(uint,int)对</para>
    /// <para>参数设置ID</para>
    /// <para>参数值</para>
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct ParamIdValue
    {
        /// <summary>
        /// Pack 8 with two Int32 fields gives an 8-byte record, so arrays of these pairs map
        /// element by element onto native memory.
        /// </summary>
        public Int32 nID;
        public Int32 nValue;
    }
    /// <summary>
    /// 驱动上使用的备份共享内存状态
    /// </summary>
    public enum ServoParamBackupState
    {
        /// <summary>
        /// 不可用
        /// </summary>
        SERVOPARAM_BACKUP_INVALID,
        /// <summary>
        /// 运行中
        /// </summary>
        SERVOPARAM_BACKUP_RUNNING,
        /// <summary>
        /// 备份成功
        /// </summary>
        SERVOPARAM_BACKUP_SUCCEED,
        /// <summary>
        /// 超时 15s
        /// </summary>
        SERVOPARAM_BACKUP_OVERTIME,
        /// <summary>
        /// 命令失败
        /// </summary>
        SERVOPARAM_BACKUP_CMD_ERROR
    };
}
