namespace Bravevia.Phoenix.MotionControl.Core
{
    /// <summary>
    /// 轴类型
    /// </summary>
    public enum AxisType_t
    {
        /// <summary>
        /// 物理轴
        /// </summary>
        Physical,

        /// <summary>
        /// 旋转轴
        /// </summary>
        Rotary,
    }


    /// <summary>
    /// 控制器类型
    /// </summary>
    public enum ControllerType
    {
        /// <summary>
        /// Normal is 0, the value a default ControllerType holds.
        /// </summary>
        Normal,

        BusMII,

        Silicon,

        CNCX,

        /// <summary>No controller: the program runs on the simulated one.</summary>
        Virtual,
    }

    /// <summary>The controller types under the name the QEC pads use.</summary>
    public static class CardType
    {
        public const ControllerType Virtual = ControllerType.Virtual;
    }

    public partial class MCC
    {
        /// <summary>The controller types under the name the QEC pads use.</summary>
        public static class ControllerTypes
        {
            public const ControllerType Dummy = ControllerType.Virtual;
        }
    }


    /// <summary>
    /// 运动模式（参考位置，速度，力矩，定位状态）
    /// </summary>
    public enum MotionMode
    {
        /// <summary>
        /// 与位置相关的模式
        /// </summary>
        Pos,

        /// <summary>
        /// 与速度相关的模式
        /// </summary>
        Velocity,

        /// <summary>
        /// 与力矩相关的模式
        /// </summary>
        Torque,

        /// <summary>
        /// 与定位状态相关的模式
        /// </summary>
        Posing,

        /// <summary>
        /// 无效的模式
        /// </summary>
        Invalid = 0xff,
    }


    /// <summary>
    /// 轴运动方向
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// Negative is -1 so a direction can be used as the sign of a displacement; Undefined is 0
        /// and Positive is 1.
        /// </summary>
        Negative = -1,
        Undefined,
        Positive,
    }


    /// <summary>
    /// 轴锁定方向
    /// </summary>
    public enum LockDirection
    {
        Disable,

        /// <summary>
        /// 锁定正方向
        /// </summary>
        Positive = (int)Direction.Positive,

        /// <summary>
        ///锁定负方向
        /// </summary>
        Negative = (int)Direction.Negative,
    }


    /// <summary>
    /// 轴配置
    /// </summary>
    public enum AxisType
    {
        /// <summary>
        /// 物理轴
        /// </summary>
        Physical,

        /// <summary>
        /// 旋转
        /// </summary>
        Rotary,

        /// <summary>
        /// 主轴
        /// </summary>
        Spindle,

        /// <summary>
        /// 虚拟轴 (081's name; no axis of 110 is one)
        /// </summary>
        Virtual,
    }

}
