using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.BusServo;

namespace ControllerApp
{
    public struct PositionInfo
    {
        /// <summary>
        /// 工作坐标系坐标（运动算法用，物理坐标 + 工作差值）
        /// </summary>
        public double WorkCoor { get; set; }
        /// <summary>
        /// 反馈系统坐标（反馈值 + 反馈差值）
        /// </summary>
        public double Feedback { get; set; }
        /// <summary>
        /// 发送的脉冲数
        /// </summary>
        public long SendPulse { get; set; }
        /// <summary>
        /// 反馈脉冲数
        /// </summary>
        public long FeedbackPulse { get; set; }
    }

    /// <summary>
    /// 采集数据时所需的轴信息
    /// </summary>
    public class AxisInfo
    {
        public string Name { get; set; } = string.Empty;
        /// <summary>
        /// All four monitor slots start as MON_INVALID, so a new axis adds nothing to the
        /// free-space estimate. Factor starts as four zeros.
        /// </summary>
        public AxisInfo()
        {
            Name = string.Empty;
            AllowCollect = false;
            MonitorOptions = new MonitorOption[4];
            for (int i = 0; i < 4; i++)
            {
                MonitorOptions[i] = MonitorOption.MON_INVALID;
            }
            Factor = new double[4];
        }

        /// <summary>
        /// 是否开启该轴数据采集
        /// </summary>
        public bool AllowCollect { get; set; }

        /// <summary>
        /// 监视项
        /// </summary>
        public MonitorOption[] MonitorOptions { get; private set; }

        /// <summary>
        /// 坐标转换所需的结构体
        /// </summary>
        public PositionInfo PositionInfo { get; set; }

        /// <summary>
        /// 用于转换因子
        /// </summary>
        public double[] Factor { get; private set; }
    }

    /// <summary>
    /// 脉冲数与坐标的转换类
    /// </summary>
    class PulseToPos
    {
        /// <summary>
        /// 基础位置脉冲值
        /// </summary>
        public long BasePulse { get; private set; }

        /// <summary>
        /// 脉冲累计值
        /// </summary>
        public long AccumulatedPulse { get; private set; }

        /// <summary>
        /// 每脉冲对应距离
        /// </summary>
        public double PerPulse { get; private set; }

        /// <summary>
        /// 方向
        /// </summary>
        public int Direction { get; private set; }

        /// <summary>
        /// 重置参数
        /// </summary>
        /// <param name="basePulse">基础脉冲</param>
        /// <param name="accumulatedPulse">累计脉冲</param>
        /// <param name="perPulse">每脉冲距离</param>
        /// <param name="direction">方向</param>
        public void Reset(long basePulse, long accumulatedPulse, double perPulse, int direction)
        {
            BasePulse = basePulse;
            AccumulatedPulse = accumulatedPulse;
            PerPulse = perPulse;
            Direction = direction;
        }

        /// <summary>
        /// 转换坐标
        /// </summary>
        /// <param name="pulse">当前脉冲数</param>
        /// <returns>转换结果（坐标）</returns>
        public double UpdatePulse(int pulse)
        {
            // Only the low 32 bits of the running count are compared with the 32-bit raw value.
            // The int subtraction wraps, so a counter rollover from int.MaxValue to int.MinValue
            // adds 1, not about -4.29e9. Steps between calls must stay within ±2^31.
            int oldPulse = (int)(AccumulatedPulse & 0xFFFFFFFF);
            AccumulatedPulse += pulse - oldPulse;
            // e.g. 1000 pulses past base, Direction -1, PerPulse 0.001 gives -1.0.
            return (AccumulatedPulse - BasePulse) * Direction * PerPulse;
        }
    }
}
