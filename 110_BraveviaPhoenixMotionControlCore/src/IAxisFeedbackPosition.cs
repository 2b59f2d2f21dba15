namespace Bravevia.Phoenix.MotionControl.Core
{
    /// <summary>
    /// 轴驱动器的滤波
    /// </summary>
    public interface IAxisFeedbackPosition
    {
        /// <summary>
        /// 代表分频比
        /// </summary>
        double FrequencyDividingRatio { get; set; }

        /// <summary>
        /// 反馈位置
        /// </summary>
        double Position { get; }
    }
}
