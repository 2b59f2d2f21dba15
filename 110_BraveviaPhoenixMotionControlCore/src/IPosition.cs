namespace Bravevia.Phoenix.MotionControl.Core
{
    /// <summary>
    /// 位置
    /// </summary>
    public interface IPosition
    {
        /// <summary>
        /// 目标位置
        /// </summary>
        double Position { get; set; }

        /// <summary>
        /// 反馈位置
        /// </summary>
        double Feedback { get; }
    }
}
