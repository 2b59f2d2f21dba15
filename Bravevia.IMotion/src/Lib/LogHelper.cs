using System;
using System.Diagnostics;

namespace Bravevia.IMotion.Lib
{
    public enum LogLevel { Normal, High, Fatal }

    /// <summary>The log: each entry is a time-stamped trace line.</summary>
    public static class LogHelper
    {
        public static void Info(string message) => Write("INFO", message);

        public static void Error(string title, string message = null, LogLevel level = LogLevel.Normal) =>
            Write(level == LogLevel.Normal ? "ERROR" : level.ToString().ToUpperInvariant(), message == null ? title : $"{title}: {message}");

        public static void Error(string message, LogLevel level) => Error(message, null, level);

        static void Write(string level, string message) =>
            Trace.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{level}] {message}");
    }
}
