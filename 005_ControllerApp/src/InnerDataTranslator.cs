/*
 * Converts the raw 32-bit pulse samples of one axis into positions. A feedback sample is widened
 * to a full count by using the axis's current 64-bit feedback counter for the high part. A command
 * sample is measured from a base command pulse and a base machine position that ResetBase
 * captures. ResetBase runs on each change of homing state and on the runtime Initialized event.
 * Initialization must run before ResetBase, which uses the monitor.
 */
using Bravevia.MotionControl;
using Bravevia.Phoenix.MotionControl.Core;

namespace ControllerApp
{
    /// <summary>
    /// 内部数据转换器
    /// </summary>
    public class InnerDataTranslator
    {
        /// <summary>
        /// 轴对象
        /// </summary>
        private Axis axis;

        /// <summary>
        /// 基准发送位置
        /// </summary>
        private int baseSendPos;

        /// <summary>
        /// 基准坐标
        /// </summary>
        private double basePos;

        private ServoMonitor servoMonitor;

        public InnerDataTranslator(Axis axis)
        {
            this.axis = axis;

        }

        internal void ResetBase()
        {
            // Reads the latest command sample for this axis's port; if there is none, the old base
            // stays in place.
            int? or = this.servoMonitor.GetLastData(axis.TargetIndex, MONITOR_SLOT.MON_COM_CMD);
            if (!or.HasValue)
            {
                return;
            }
            baseSendPos = or.Value;
            basePos = axis.MachinePosition;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Initialization(ServoMonitor servoMonitor)
        {
            this.servoMonitor = servoMonitor;
            this.axis.IsHomedChanged += (s, e)=> { ResetBase(); };
        }

        /// <summary>
        /// 转换反馈脉冲到位置
        /// </summary>
        public double? FeedbackPulseToPosition(int? pulse)
        {
            if (!pulse.HasValue)
            {
                return null;
            }
            // 取低32位
            long feedbackPulse = axis.FeedBackPulse;
            // Example: counter 0x1_0000_0010 and sample 0x20 give low32 0x10 and a difference of
            // 16, so the result is the counter plus 16 minus the base feedback pulse.
            int low32 = (int)((ulong)feedbackPulse & 0xFFFFFFFF);
            // 计算转换
            long dpulse = feedbackPulse + (pulse.Value - low32) - axis.BaseFeedbackPulse;
            // The pulse delta is scaled by EncoderDirection, taken as an int, and by the feedback
            // distance per pulse.
            int rate = (int)axis.EncoderDirection;
            double factor = axis.FeedBackPerPulse;
            return dpulse * rate * factor;
        }

        /// <summary>
        /// 转换发送脉冲到位置
        /// </summary>
        public double? SendPulseToPosition(int? pulse)
        {
            if (!pulse.HasValue)
            {
                return null;
            }
            // Example: base 1000, sample 1500, factor 0.01, direction value 1 and base position 5
            // give 500 × 0.01 + 5 = 10.
            int dpulse = pulse.Value - baseSendPos;
            double factor = 0;
            if (axis.CommMode == 0)
            {
                factor = axis.PerPulse;
            }
            else
            {
                factor = axis.FeedBackPerPulse;
            }
            int rate = (int)axis.AxisDirection;
            return dpulse * rate * factor + basePos;
        }
    }
}
