using Bravevia.Phoenix.MotionControl.Channel;

namespace Bravevia.Wood.UI.Controls
{
    /// <summary>
    /// What a maintenance item's time counts: power-on time, running time or cutting time.
    /// </summary>
    public enum TimingType
    {
        ON,
        RUN,
        CUT,
    }

    /// <summary>
    /// Unit of a maintenance item's period.
    /// </summary>
    public enum TimeUnit
    {
        Day,
        Hour,
    }

    /// <summary>
    /// Lube.AutoLubeType: 0 off, 1 by run time, 2 by axis travel, 3 on software start.
    /// </summary>
    public enum LubeType
    {
        None = 0,
        AutoLubeByDistance = 2,
    }

    /// <summary>
    /// Machine states compared with the channel state (as int). The channel has no homing state of
    /// its own, so Homing matches none.
    /// </summary>
    public enum MachineState
    {
        Homing = -1,
        Run = (int)ChannelState.Running,
    }
}

namespace Bravevia.Wood.UI.Controls.MachineAging
{
    /// <summary>
    /// Time: the stages run for their set hours and the run ends by itself; Counts: the axes run
    /// their set round trips and the run is stopped from outside.
    /// </summary>
    public enum AgingMode
    {
        Time,
        Counts,
    }
}
