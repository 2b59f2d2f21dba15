using Bravevia.Phoenix.MotionControl.Core;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    /// <summary>
    /// 模态
    /// </summary>
    public class Modal
    {
        /// <summary>
        /// 用于加工轨迹的坐标系（1或2）
        /// </summary>
        public int O { get; internal set; }

        /// <summary>
        /// 用于编程轨迹的坐标系（1或2）
        /// </summary>
        public int N { get; internal set; }
    }
}
