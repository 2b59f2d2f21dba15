/*
 * Static shortcuts to the singleton Axes, MCC and DoubleAxesFeedbackError objects. Each property
 * returns the type's Instance on every call, so nothing is cached here and callers always see
 * whatever the singleton currently holds.
 */
namespace Bravevia.Phoenix.MotionControl.Core
{
    /// <summary>
    /// 轴控制静态类，提供对Axes,MCC等类的快速访问。
    /// </summary>
    public static class MotionControlCore
    {
        #region 属性 Properties

        /// <summary>
        /// <para>轴集合实例属性，轴实例在Axes集合内条件访问和枚举</para>
        /// <para>示例：MotionControlCore.Axes[0].MoveAbs(10.0); //让名称为"AXIS_0"的轴移动到位置10.0</para>
        /// </summary>
        public static Axes Axes
        {
            get
            {
                return Axes.Instance;
            }
        }

        /// <summary>
        /// MCC实例属性，访问轴控制核心类
        /// </summary>
        public static MCC MCC
        {
            get
            {
                return MCC.Instance;
            }
        }

        /// <summary>
        /// 双轴跟随误差判断类实例属性
        /// </summary>
        public static DoubleAxesFeedbackError DoubleAxesFeedbackError
        {
            get
            {
                return DoubleAxesFeedbackError.Instance;
            }
        }
        #endregion
    }
}
