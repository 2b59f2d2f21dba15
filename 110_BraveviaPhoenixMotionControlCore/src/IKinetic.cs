namespace Bravevia.Phoenix.MotionControl.Core
{
    /// <summary>
    /// MaxVelocity is the configured cap and DeviceMaxVelocity the drive protection limit; T is the
    /// interpolation period in seconds, so a per-cycle count scales with T.
    /// </summary>
    public interface IKinetic
    {
        /// <summary>
        /// 最大速度
        /// </summary>
        double Velocity { get; }

        /// <summary>
        /// 最大速度
        /// </summary>
        double MaxVelocity { get; set; }

        /// <summary>
        /// 驱动器保护速度
        /// </summary>
        double DeviceMaxVelocity { get; }

        /// <summary>
        /// 最大速度
        /// </summary>
        int MaxPpc { get; }

        /// <summary>
        /// 插补周期of IP block  in unit of seconds
        /// </summary>
        double T { get; }
    }
}
