namespace Bravevia.Phoenix.LogService
{
    /// <summary>
    /// A flag registered with Log.AddFlag. With TraceStack set, entries of that flag written
    /// without a source get the caller's stack trace as their source.
    /// </summary>
    public class LogFlag
    {
        public string Flag { get; set; }
        public bool TraceStack { get; set; }
    }
}
