/*
 * Exposes the axis's current angle as a read-only value.
 */
namespace Bravevia.Phoenix.MotionControl.Core
{
    public interface IRotary
    {
        /// <summary>
        /// 当前轴的角度
        /// </summary>
        double Angle { get; }
    }
}
