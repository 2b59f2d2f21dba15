using System;

namespace Bravevia.Phoenix.MotionControl.Channel
{
    /// <summary>
    /// 通道状态会发生变化
    /// </summary>
    public class ChannelStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="oldState">原状态</param>
        /// <param name="newState">新状态</param>
        public ChannelStateChangedEventArgs(ChannelState oldState, ChannelState newState)
        {
            // Both states are fixed at construction and the setters are private, so every handler
            // sees the same old/new pair.
            this.OldValue = oldState;
            this.NewValue = newState;
        }

        /// <summary>
        /// 获取或设置老值
        /// </summary>
        public ChannelState OldValue { get; private set; }

        /// <summary>
        /// 获取或设置新值
        /// </summary>
        public ChannelState NewValue { get; private set; }
    }
}
