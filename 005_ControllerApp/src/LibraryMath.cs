namespace Bravevia.Phoenix.Library
{
    /// <summary>Rounding of lengths for messages: to the micrometre (3 decimals, away from zero).</summary>
    public static class Math
    {
        public static double Round(double value)
        {
            return System.Math.Round(value, 3, System.MidpointRounding.AwayFromZero);
        }
    }
}
