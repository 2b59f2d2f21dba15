namespace Bravevia.Phoenix.LogService
{
    /// <summary>
    /// Kind of a log entry. Callers written against different versions name the state pair
    /// differently (Status/Reset, Setup/Delete, State/Close, Status/CleanStatus); those names
    /// are aliases of one value each. INFO is the zero value.
    /// </summary>
    public enum LogType
    {
        INFO = 0,
        Inner = 1,
        Status = 2,
        Reset = 3,
        Debug = 4,
        State = Status,
        Setup = Status,
        Close = Reset,
        Delete = Reset,
        CleanStatus = Reset,
    }
}
