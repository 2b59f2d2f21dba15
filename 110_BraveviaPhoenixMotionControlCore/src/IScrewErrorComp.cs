namespace Bravevia.Phoenix.MotionControl.Core
{
    /// <summary>
    /// 反向间隙
    /// </summary>
    public interface IScrewErrorComp
    {
        /// <summary>
        /// 反向间隙
        /// </summary>
        double BackLash { get; set; }
    }
}
