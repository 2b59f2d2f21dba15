namespace NcTune
{
    /// <summary>The unit system of UnitService.UnitSystem: SI (metric, 0) or SLU (the imperial system unit, 1).</summary>
    public enum MeasureSystemType
    {
        SI = Bravevia.Phoenix.Framework.UnitType.Metric,
        SLU = Bravevia.Phoenix.Framework.UnitType.Imperial,
    }
}
