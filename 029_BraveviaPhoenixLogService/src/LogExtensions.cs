namespace Bravevia.Phoenix.LogService
{
    /// <summary>
    /// The log calls in extension form, as 017 CustomTcpServer writes them: "text".Information().
    /// </summary>
    public static class LogExtensions
    {
        public static LogItem Information(this string text, string source = null)
        {
            return Log.Information(text, source);
        }

        public static LogItem Inner(this string text, string source = null)
        {
            return Log.Inner(text, source);
        }
    }
}
