using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Plc;

namespace Bravevia.Phoenix.MotionControl.Core.Spindle
{
    /// <summary>
    /// Servo spindle of the woodworking machines: the servo spindle plus its tool clamp, coolant
    /// and centring settings (edited through Bravevia.Wood.UI.Controls.SpindleManager).
    /// </summary>
    public class GenericServoSpindle : ServoSpindle
    {
        public GenericServoSpindle(string name, int index) : base(name, index)
        {
        }

        public OutPortMapping<bool> CoolOn_PortMapping { get; private set; } = new OutPortMapping<bool>(false);

        public bool CoolOn { get => CoolOn_PortMapping.GetValue(); set => CoolOn_PortMapping.SetValue(value); }

        public OutPortMapping<bool> UnclampOn_PortMapping { get; private set; } = new OutPortMapping<bool>(false);

        public bool UnclampOn { get => UnclampOn_PortMapping.GetValue(); set => UnclampOn_PortMapping.SetValue(value); }

        public InPortMapping<bool> ClampDetectOn_PortMapping { get; private set; } = new InPortMapping<bool>(false);

        public bool ClampDetectOn { get => ClampDetectOn_PortMapping.GetValue(); set => ClampDetectOn_PortMapping.SetValue(value); }

        public InPortMapping<bool> UnclampDetectOn_PortMapping { get; private set; } = new InPortMapping<bool>(false);

        public bool UnclampDetectOn { get => UnclampDetectOn_PortMapping.GetValue(); set => UnclampDetectOn_PortMapping.SetValue(value); }

        /// <summary>
        /// Coolant off delay, s.
        /// </summary>
        [Param("Control")]
        public double CoolDelay { get; set; }

        /// <summary>
        /// Start/stop delay, s.
        /// </summary>
        [Param("Control")]
        public double Delay { get; set; } = 1;

        /// <summary>
        /// Speed used while the centring bar runs, r/min.
        /// </summary>
        [Param("Control")]
        public int CenterS { get; set; }

        /// <summary>
        /// Last commanded speed and whether the centring bar is running (live state).
        /// </summary>
        public int LastS { get; set; }

        public bool IsCenter { get; set; }
    }
}
