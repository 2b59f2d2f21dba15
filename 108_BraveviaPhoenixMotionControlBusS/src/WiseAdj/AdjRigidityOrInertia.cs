using System;
using System.Runtime.CompilerServices;


namespace Bravevia.Phoenix.MotionControl.BusServo.WiseAdj
{
    /// <summary>
    /// Carries one tuning request; nAction decides whether the inertia-estimate or rigidity fields
    /// apply.
    /// </summary>
    public struct AdjParam
    {
        public AdjAction nAction;
        /// <summary>
        /// 移动量
        /// </summary>
        public Int32 nDistance ;
        /// <summary>
        /// 四种模式
        /// </summary>
        public Mode nMode ;
        /// <summary>
        /// 刚性等级
        /// </summary>
        public Rigid nRigid ;
        /// <summary>
        /// Left at default, this holds FILTER_INVALID because that member is 0.
        /// </summary>
        public Filter nFilter ;
    }
    public enum AdjAction
    {
        /// <summary>
        /// 惯量判断
        /// </summary>
        AdjActionEstimateInertia ,
        /// <summary>
        /// 设置刚性
        /// </summary>
        AdjActionSetRigid ,
    }
    /// <summary>
    /// 刚性等级枚举
    /// </summary>
    public enum Rigid
    {
        /// <summary>
        /// Levels are sparse native values, not an index; casting a plain counter to Rigid yields
        /// unnamed values between members.
        /// </summary>
        RIGID_VERY_LOW = 0,
        RIGID_LOW = 4,
        RIGID_A_BIT_LOW = 8,
        RIGID_STANDARD_BELT = 11,
        RIGID_STANDARD_SCREW = 14,
        RIGID_A_BIT_HIGH = 18,
        RIGID_HIGH = 20
    }
    public enum Mode
    {
        /// <summary>
        /// ModeInvalid is 0, so a default AdjParam has no valid mode until one is set.
        /// </summary>
        ModeInvalid ,
        /// <summary>
        /// 标准
        /// </summary>
        ModeStandard ,
        /// <summary>
        /// 位置
        /// </summary>
        ModePos ,
        /// <summary>
        /// 垂直轴
        /// </summary>
        ModeVerticalAxis ,
        /// <summary>
        /// 高响应
        /// </summary>
        ModeFriction ,
    }
    /// <summary>
    /// 滤波器状态
    /// </summary>
    public enum Filter
    {
        FILTER_INVALID = 0,
        /// <summary>
        /// 启用单个共振滤波器
        /// </summary>
        FILTER_ENABLE_ONE = 1,
        /// <summary>
        /// 启用两个共振滤波器
        /// </summary>
        FILTER_ENABLE_TWO = 2,
        /// <summary>
        /// 启用响应性滤波器
        /// </summary>
        FILTER_ENABLE_RESPONSE = 3,
        /// <summary>
        /// 启用消除器
        /// </summary>
        FILTER_ENABLE_ERASER = 4
    }
}

namespace Bravevia.Phoenix.MotionControl.BusServo
{
    /// <summary>
    /// Same shape as ServoParamBackupState but the two failures swap places: here 3 is a command
    /// error and 4 is a timeout.
    /// </summary>
    public enum RigisterState
    {
        RIGISTER_INVALID = 0,
        RIGISTER_RUNNING = 1,
        RIGISTER_SUCCEED = 2,
        RIGISTER_FAILED_CMD_ERROR = 3,
        RIGISTER_FAILED_OVERTIME = 4

    };
}
