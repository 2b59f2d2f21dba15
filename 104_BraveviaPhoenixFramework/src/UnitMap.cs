namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// Maps a source unit to a target unit through a multiplication factor.
    /// </summary>
    public struct UnitMap
    {
        public string SourceUnit { get; set; }
        public string TragetUnit { get; set; }
        public double Factor { get; set; }
    }

 
}

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// Values of UnitService.UnitSystem.
    /// </summary>
    public static class UnitType
    {
        public const int Metric = 0;
        public const int Imperial = 1;
    }

    /// <summary>
    /// The same values under the name other callers use.
    /// </summary>
    public static class EnumUnitSystem
    {
        public const int Metric = UnitType.Metric;
        public const int Imperial = UnitType.Imperial;
    }
}
