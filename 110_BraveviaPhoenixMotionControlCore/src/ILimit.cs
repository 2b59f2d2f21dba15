namespace Bravevia.Phoenix.MotionControl.Core
{
    /// <summary>
    /// 轴限位
    /// </summary>
    public interface ILimit
    {
        /// <summary>
        /// 是否校验限位，包括软限位与硬限位
        /// </summary>
        bool IsCheckLimit { get; set; }

        /// <summary>
        /// 负向软限位
        /// </summary>
        double LowerLimit { get; set; }

        /// <summary>
        /// 正向软限位
        /// </summary>
        double UpperLimit { get; set; }

        /// <summary>
        /// 是否超正向软限位
        /// </summary>
        bool IsUpperSoftLimit { get; }

        /// <summary>
        /// 是否负向软限位
        /// </summary>
        bool IsLowerSoftLimit { get; }

        /// <summary>
        /// 是否超正向硬限位
        /// </summary>
        bool IsUpperHardLimit { get; set; }

        /// <summary>
        /// 是否超负向硬限位
        /// </summary>
        bool IsLowerHardLimit { get; set; }
    }
}
