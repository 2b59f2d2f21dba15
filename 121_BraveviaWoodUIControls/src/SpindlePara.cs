using Bravevia.Phoenix.Framework;

namespace Bravevia.Wood.UI.Controls
{
    /// <summary>
    /// The spindle settings SpindleManager keeps in a parameter file of its own ("&lt;manager&gt;Para")
    /// instead of on the spindle: delays in s, the manual unclamp type (0: output while pressed,
    /// 1: press on, press off) and the multi-inverter pre-start.
    /// </summary>
    public class SpindlePara : SerializableObjectBase
    {
        public SpindlePara(string name) : base(name)
        {
            Load = true;
        }

        [Param("Control")]
        public double SpindleZeroDelay { get; set; }

        [Param("Control")]
        public double SpindleReachSpeedDelay { get; set; }

        [Param("Control")]
        public double StartDelay { get; set; }

        [Param("Control")]
        public double StopDelay { get; set; }

        [Param("Control")]
        public double ClampDelay { get; set; }

        [Param("Control")]
        public int ManualDetectOnType { get; set; }

        [Param("Control")]
        public bool IsMultiSpindle { get; set; }

        [Param("Control")]
        public double SpinInterval { get; set; }
    }
}
