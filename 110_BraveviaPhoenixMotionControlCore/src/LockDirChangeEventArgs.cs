using System;

namespace Bravevia.Phoenix.MotionControl.Core
{
    /// <summary>
    /// 轴锁死方向变化事件参数
    /// </summary>
    public class LockDirChangeEventArgs : EventArgs
    {
        /// <summary>
        /// 变化前锁死方向
        /// </summary>
        public LockDirection OldValue { get; set; }

        /// <summary>
        /// 变化后锁死方向
        /// </summary>
        public LockDirection NewValue { get; set; }
    }
}
