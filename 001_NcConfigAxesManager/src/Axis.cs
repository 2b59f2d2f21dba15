using System.Collections.Generic;

namespace NcConfig.AxesManager
{
    /// <summary>An axis of the Boot Core.toc (G["Axes"][ID] = New("...Core.&lt;AxisType&gt;Axis", "Name", ID)).</summary>
    public class Axis
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public AxisType AxisType { get; set; }
        /// <summary>The channel slots the axis is mapped to (Channel.toc.init).</summary>
        public List<AxisChannel> Channel { get; set; } = new List<AxisChannel>();
        public bool IsEnable { get; set; }
    }

    /// <summary>One slot of a channel's axis map: slot Index of Channel holds axis AxisID.</summary>
    public class AxisChannel
    {
        public int Index { get; set; }
        public int Channel { get; set; }
        public int AxisID { get; set; }
    }

    /// <summary>The axis classes of Core.toc (Bravevia.Phoenix.MotionControl.Core.&lt;Type&gt;Axis).</summary>
    public enum AxisType
    {
        Physical,
        Rotary,
        Spindle
    }

    /// <summary>Controller kind of Connection.cfg: bus servos or pulse (non-bus) axes.</summary>
    public enum BusType
    {
        Bus,
        NonBus
    }
}
