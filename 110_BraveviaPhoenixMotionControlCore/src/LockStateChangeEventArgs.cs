using System;

namespace Bravevia.Phoenix.MotionControl.Core
{
    /// <summary>
    /// 轴锁死状态变化事件参数
    /// </summary>
    public class LockStateChangeEventArgs : EventArgs
    {
        /// <summary>
        /// 变化前状态
        /// </summary>
        public bool OldValue { get; set; }

        /// <summary>
        /// 变化后状态
        /// </summary>
        public bool NewValue { get; set; }
    }
}
