/*
 * Exposes a settable flag that records whether an axis has been homed.
 */
namespace Bravevia.Phoenix.MotionControl.Core
{
    public interface IHome
    {
        /// <summary>
        /// 回零标志
        /// </summary>
        bool IsHomed { get; set; }
    }
}
