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
