/*
 * Event data holding old and new string values, set through properties because no constructor is
 * declared.
 */
using System;

namespace Bravevia.Phoenix.MotionControl.Channel
{
    public class WorkCoorTypeEventArgs : EventArgs
    {
        /// <summary>
        /// 获取/设置新值
        /// </summary>
        public string NewValue { get; set; }
        /// <summary>
        /// 获取/设置旧值
        /// </summary>
        public string OldValue { get; set; }
    }
}
