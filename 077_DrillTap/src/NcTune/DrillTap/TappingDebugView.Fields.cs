namespace NcTune.DrillTap
{
    public partial class TappingDebugView
    {
        /// <summary>The channel view model the chart is drawn from (set by the constructor).</summary>
        private InnerDrillTapViewModel dataContext;
    }
}
