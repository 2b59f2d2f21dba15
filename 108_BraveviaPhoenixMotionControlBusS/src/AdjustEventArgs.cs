using System;
using System.Timers;


namespace Bravevia.Phoenix.MotionControl.BusServo
{
    /// <summary>
    /// 调谐事件参数
    /// </summary>
    public class AdjustEventArgs : EventArgs
    {
        /// <summary>
        /// 当前调谐步骤
        /// </summary>
        public WiseAdj.AdjAction CurrentStep { get; set; }
    }
}
