using System;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    /// <summary>
    /// 切削最低速度改变事件
    /// </summary>
    public class CuttingMinChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 通道索引
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// 改变前
        /// </summary>
        public double OldValue { get; set; }

        /// <summary>
        /// 改变后
        /// </summary>
        public double NewValue { get; set; }
    }
}
