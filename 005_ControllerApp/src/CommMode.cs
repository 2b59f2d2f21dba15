namespace ControllerApp
{
    /// <summary>Values of Axis.CommMode, the link between controller and servo: 0 pulses, 1 bus; a virtual axis has no drive.</summary>
    public static class CommMode
    {
        public const int PareCommMode = 0;
        /// <summary>The drive reports no servo data (pulse link); 066 LoadFactorMonitor skips such axes.</summary>
        public const int Unknown = PareCommMode;
        public const int Virtual = 2;
    }
}
