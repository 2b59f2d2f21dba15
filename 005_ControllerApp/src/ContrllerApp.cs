using System;
using EtherCAT = Bravevia.MotionControl;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ControllerApp.AutoFirmwareUpdate;
using Bravevia.Phoenix.ConfigService;
using Bravevia.Phoenix.Framework;

namespace ControllerApp
{
    /// <summary>
    /// 监控参数
    /// </summary>
    public enum MonitorOption
    {
        /// <summary>
        /// 发送到实时总线上的位置。对应1代码“ 发送”
        /// </summary>
        MON_SEND = 0xA0,
        /// <summary>
        /// 编码器反馈位置。对应1代码“ 反馈”
        /// </summary>
        MON_FEED = 0xA1,
        /// <summary>
        /// 发送到实时总线上的理想位置。对应1403代码“ POS”
        /// </summary>
        MON_POS = 0,
        /// <summary>
        /// 更新为状态机最大值的理论位置。对应1403代码“ MPOS”
        /// </summary>
        MON_MPOS = 1,
        /// <summary>
        /// 控制器位置误差。对应1403代码“ PERR”
        /// </summary>
        MON_PERR = 2,
        /// <summary>
        /// 系统舒缓线位置误差。对应1403代码“ APOS”
        /// </summary>
        MON_APOS = 3,
        /// <summary>
        /// 系统内推线的位置误差。对应1403代码“ LPOS”
        /// </summary>
        MON_LPOS = 4,
        /// <summary>
        /// 系统内部线平滑位置误差。对应1403代码“ IPOS”
        /// </summary>
        MON_IPOS = 5,
        /// <summary>
        /// 外推线的位置误差。对应1403代码“ TPOS”
        /// </summary>
        MON_TPOS = 6,
        /// <summary>
        /// 编码器反馈速度。对应1403代码“ FSPD”
        /// </summary>
        MON_FSPD = 8,
        /// <summary>
        /// 控制算法输出速度。对应1403代码“ CSPD”
        /// </summary>
        MON_CSPD = 9,
        /// <summary>
        /// 目标速度。对应1403代码“ TSPD”
        /// </summary>
        MON_TSPD = 10,
        /// <summary>
        /// 设备扭矩值。对应1403代码“ TRQ”
        /// </summary>
        MON_TRQ = 11,
        /// <summary>
        /// 输出1的课程配置值。对应1403代码“ OMN1”
        /// </summary>
        MON_OMN1 = 14,
        /// <summary>
        /// 输出2的课程配置值。对应1403代码“ OMN2”
        /// </summary>
        MON_OMN2 = 15,
        /// <summary>
        /// 无效的监控值
        /// </summary>
        MON_INVALID = 0xFF
    }

    /// <summary>
    /// 监控槽
    /// </summary>
    public enum MonitorSlot
    {
        /// <summary>
        /// 槽0
        /// </summary>
        Slot0 = 0,
        /// <summary>
        /// 槽1
        /// </summary>
        Slot1 = 1,
        /// <summary>
        /// 槽2
        /// </summary>
        Slot2 = 2,
        /// <summary>
        /// 槽3
        /// </summary>
        Slot3 = 3
    }

    /// <summary>
    /// 增量式位置校准状态
    /// </summary>
    public enum IncCorrectState
    {
        /// <summary>
        /// 空闲
        /// </summary>
        Idle = 0,
        /// <summary>
        /// 读增量式位置过程
        /// </summary>
        Reading = 1,
        /// <summary>
        /// 增量式校准过程
        /// </summary>
        Correcting = 2,
        /// <summary>
        /// 成功
        /// </summary>
        Succeed = 3,
        /// <summary>
        /// 失败
        /// </summary>
        Failed = 4,
        Success = Succeed
    }

    /// <summary>
    /// 锁存状态
    /// </summary>
    public enum LatchState
    {
        /// <summary>
        /// 空闲
        /// </summary>
        Idle = 0,
        /// <summary>
        /// 读取锁存数据过程
        /// </summary>
        Running = 1,
        /// <summary>
        /// 锁存数据失败
        /// </summary>
        Failed = 2
    }

    /// <summary>
    /// 固件升级类型
    /// </summary>
    public enum FirmwareUpdateType
    {
        /// <summary>
        /// 自动更新
        /// </summary>
        Auto=0,

        /// <summary>
        /// 手动更新
        /// </summary>
        Manual=1,
        Automatic = Auto
    }

    #region 端口防护接口
    /// <summary>
    /// DIO端口防护接口
    /// </summary>
    public interface IPortProtectionOptions
    {
        /// <summary>
        /// 是否启用
        /// </summary>
        [NoCache]
        [Option(DefaultValue = true)]
        bool Enable { get; set; }
        /// <summary>
        /// 默认DIO类型
        /// </summary>
        [Option(DefaultValue = "")]
        string DefaultType { get; set; }
    }
    #endregion

    #region FlyCutDiagnosisData


    /// <summary>
    /// 飞剪诊断数据
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    internal struct FlyCutDiagnosisPlainData
    {
        /// <summary>
        /// Pack = 1 puts X directly after this byte: 13 bytes in total, with X at offset 1, Y at 5
        /// and Z at 9. Field order and types must match the raw data this struct mirrors.
        /// </summary>
        public byte PWMState;
        public int X;
        public int Y;
        public int Z;
    }

    /// <summary>
    /// 飞剪诊断数据
    /// </summary>
    public struct FlyCutDiagnosisData
    {
        /// <summary>
        /// 输出的PWM状态
        /// </summary>
        public byte PWMState;

        /// <summary>
        /// These are stored as double while the packed struct uses int; every int value fits in a
        /// double without loss.
        /// </summary>
        public double X;//X轴输出脉冲数
        public double Y;//Y轴输出脉冲数
        public double Z;//Z轴输出脉冲数
    }

    #endregion

    #region State
    /// <summary>
    /// 激光器状态
    /// </summary>
    public enum State
    {
        /// <summary>
        /// 空闲
        /// </summary>
        IDLE = 0,
        /// <summary>
        /// 正在启动
        /// </summary>
        STARTING = 1,
        /// <summary>
        /// 运行中
        /// </summary>
        RUNING = 2,
        /// <summary>
        /// 正在停止
        /// </summary>
        STOPING = 3,
        /// <summary>
        /// 异常
        /// </summary>
        EXCEPTION = 4
    }
    #endregion //激光器状态

    #region 端口配置器状态
    /// <summary>
    /// 端口映射器状态  端口配置器状态
    /// </summary>
    [Obsolete("接口已过期删除")]
    public enum PortConfigerState
    {
        /// <summary>
        /// 空闲
        /// </summary>
        Idle = 0,
        /// <summary>
        /// 激光器正在运行
        /// </summary>
        Running = 1,
        /// <summary>
        /// 成功
        /// </summary>
        Succeed = 2,
        /// <summary>
        /// 失败
        /// </summary>
        Failed = 3
    }
    #endregion

    #region 固件更新状态
    /// <summary>
    /// 固件更新状态
    /// </summary>
    public enum FirmwareState
    {
        /// <summary>
        /// 空闲
        /// </summary>
        Idle = 0,
        /// <summary>
        /// 升级中
        /// </summary>
        Running = 1
    }
    #endregion

    #region 反向间隙补偿步骤
    /// <summary>
    /// 反向间隙补偿步骤
    /// </summary>
    public enum StepState
    {
        /// <summary>
        /// 设定步骤
        /// </summary>
        SET = 0,
        /// <summary>
        /// 空闲
        /// </summary>
        IDLE = 1,
        /// <summary>
        /// 读取状态
        /// </summary>
        READING = 2,
        /// <summary>
        /// 写入状态
        /// </summary>
        WRITTING = 3,
        // 079's name of the same step.
        Idle = IDLE,
    }
    #endregion

    #region 控制器类型

    /// <summary>
    /// 控制器类型
    /// </summary>
    public enum ControllerType
    {
        /// <summary>
        /// 非BUSMII表
        /// </summary>
        Normal = 0,
        /// <summary>
        /// BUSII表
        /// </summary>
        BusMII = 1
    }

    #endregion


    #region 控制器接口返回值
    /// <summary>
    /// 控制器接口返回值
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        /// 操作成功
        /// </summary>
        None = 0,
        /// <summary>
        /// 控制器繁忙，无响应
        /// </summary>
        Busy = 1,
        /// <summary>
        /// 无效的控制器
        /// </summary>
        InvalidController = 2,
        /// <summary>
        /// 无效的槽
        /// </summary>
        InvalidSlot = 3,
        /// <summary>
        /// 无效的模型
        /// </summary>
        InvalidOption = 4,
        /// <summary>
        /// 无效的参数
        /// </summary>
        InvalidArgument = 5,
        /// <summary>
        /// 操作失败，控制器繁忙或设备错误
        /// </summary>
        OperationFailed = 6,
        /// <summary>
        /// 没有可用的监控通道
        /// </summary>
        NoOption = 7,
        /// <summary>
        /// 数据诊断过程中数据异常
        /// </summary>
        DataError = 8,
    }
    #endregion


    #region 飞剪固件错误
    /// <summary>
    /// 固件错误类型
    /// </summary>
    public enum ErrorType
    {
        /// <summary>
        /// 无错误
        /// </summary>
        NoError = 0x00,
        /// <summary>
        /// 不支持
        /// </summary>
        Nonsupport = 0x01,
        /// <summary>
        /// 重入
        /// </summary>
        ReEnter = 0x02
    }
    #endregion

    #region 绝对位置校准状态

    /// <summary>
    /// 绝对位置校准状态
    /// </summary>
    public enum AbsState
    {
        /// <summary>
        /// 空闲
        /// </summary>
        Idle = 0,
        /// <summary>
        /// 读绝对位置过程
        /// </summary>
        Reading = 1,
        /// <summary>
        /// 绝对位置校准过程
        /// </summary>
        Correcting = 2,
        /// <summary>
        /// 成功
        /// </summary>
        Succeed = 3,
        /// <summary>
        /// 失败
        /// </summary>
        Failed = 4
    }

    #endregion

    /// <summary>
    /// 固件升级发送报文错误
    /// </summary>
    public enum SendFrameError
    {
        /// <summary>
        /// 无错误
        /// </summary>
        NoError = 0,
        /// <summary>
        /// 固件更新失败
        /// </summary>
        UpdateFailed = 1,
        /// <summary>
        /// 固件更新超时
        /// </summary>
        Overtime = 2,
        /// <summary>
        /// 固件文件不对
        /// </summary>
        FileInvalid = 3,
        /// <summary>
        /// 写入数据包失败
        /// </summary>
        WritePacketError = 4,
        /// <summary>
        /// 步骤出错
        /// </summary>
        StepError = 5,
        /// <summary>
        /// 获取版本失败
        /// </summary>
        GetVersionFailed = 6,
        /// <summary>
        /// 无效的控制器
        /// </summary>
        Invalid = 0x10,
        /// <summary>
        /// 固件名无效
        /// </summary>
        FirmwareFileNameInvalid = 0x10000,
        /// <summary>
        /// 固件版本不匹配
        /// </summary>
        MajorVersionIncompatible = 0x10001,
        /// <summary>
        /// 控制器类型不匹配
        /// </summary>
        ControllerTypeNotMatch = 0x10002,
        /// <summary>
        /// 未知错误
        /// </summary>
        UnknowError = -1
    }
    #region 端口映射器
    public delegate System.Collections.Generic.Dictionary<int, double> Function();
    #endregion
}
