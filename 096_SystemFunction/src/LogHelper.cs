/*
 * Registers a named flag with Log, passing the stack-trace switch through.
 */
using Bravevia.Phoenix.LogService;
namespace SystemFunction
{
    public static class LogHelper
    {
        public static void AddLogFlag(string flagName, bool traceStack)
        {
            Log.AddFlag(new LogFlag() { Flag = flagName, TraceStack = traceStack });
        }
    }
}
