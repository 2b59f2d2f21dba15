namespace Bravevia.Phoenix.LogService
{
    /// <summary>
    /// Kind of a log entry: Status sets a state entry, Reset clears it. INFO is the zero value.
    /// </summary>
    public enum LogType
    {
        INFO = 0,
        Inner = 1,
        Status = 2,
        Reset = 3,
        Debug = 4,
    }
}
