namespace Bravevia.Phoenix.Localization.Enums
{
    /// <summary>Error codes, one enum per subsystem.</summary>
    public static class ErrorCodes
    {
        public enum Estimate
        {
            Unknown,
        }
    }
}
