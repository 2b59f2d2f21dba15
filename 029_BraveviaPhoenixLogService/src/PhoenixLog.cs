using System;

namespace Bravevia.Phoenix.LogService
{
    /// <summary>
    /// Format-style writer over Log for framework code (PhoenixLog.Service.Error(...)).
    /// Debug entries are written only when the caller checks IsDebugEnabled, which is off
    /// unless a host switches it on.
    /// </summary>
    public sealed class PhoenixLog
    {
        public static PhoenixLog Service { get; } = new PhoenixLog();

        public bool IsDebugEnabled { get; set; }

        public void DebugFormat(string format, params object[] args)
        {
            Log.Add("Debug", LogType.Debug, null, string.Format(format, args), null);
        }

        public void WarnFormat(string format, params object[] args)
        {
            Log.Warning(string.Format(format, args));
        }

        public void Error(string message, Exception exception = null)
        {
            Log.Error(message, exception?.ToString());
        }

        public void ErrorFormat(string format, params object[] args)
        {
            Log.Error(string.Format(format, args));
        }
    }
}
