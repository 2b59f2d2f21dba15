namespace Bravevia.Phoenix.MotionControl.Core
{
    /// <summary>
    /// 轴状态更新
    /// 每个轴必须实现该接口
    /// 在每个插补周期更新轴的状态
    /// 
    /// step1:
    /// PhXUpdatePlcFeedback3
    /// 更新轴PLC到轴的功能信号和插补数据
    /// 
    /// step2:
    /// Track back
    /// 
    /// step3:
    /// PhXUpdatePlcFeedback3
    /// 更新轴到PLC的功能信号
    /// 
    /// 说明：track back会消耗大量的时间，该期间可能出现指令丢失现象(以设置成默认值为优先)
    /// </summary>
    public interface IAxisState
    {
        /// <summary>
        /// 轴激活
        /// </summary>
        bool Activated { get; set; }


        /// <summary>
        /// 安全轴
        /// </summary>
        int SafeAxis { get; set; }
    }
}
