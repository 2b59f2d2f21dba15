using System;
using System.Windows.Forms;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// The framework's text and script services: attribute texts are expanded by StringParser,
    /// scripts run in the main Lua state.
    /// </summary>
    public sealed class PhoenixFramework
    {
        public static PhoenixFramework Instance { get; } = new PhoenixFramework();

        private PhoenixFramework()
        {
        }

        /// <summary>
        /// The text of the attribute key of accessor with its ${...} tags expanded.
        /// </summary>
        public string TransStr(MemberAccessor accessor, string key, string text)
        {
            return StringParser.Parse(text, accessor ?? new TopAccessor());
        }

        /// <summary>
        /// Calls the Lua function at path in the main Lua state.
        /// </summary>
        public object[] CallScript(string path, params object[] args)
        {
            return Runtime.Instance.MainLua.CallFunction(path, args);
        }
    }

    /// <summary>
    /// The settings of the running host by key, for the Lua library Lua_MainLua.
    /// </summary>
    internal sealed class Settings
    {
        public static Settings Instance { get; } = new Settings();

        public object GetProperty(string path)
        {
            return Runtime.Instance.Setting[path];
        }

        public void SetPropertyExt(string path, object value)
        {
            Runtime.Instance.Setting[path] = value;
        }
    }

    /// <summary>
    /// The framework's diagnostics log, written to the product log.
    /// </summary>
    public sealed class Logger
    {
        private readonly string source;

        public static Logger Instance { get; } = new Logger("Framework");

        internal Logger(string source)
        {
            this.source = source;
        }

        public void Warn(string text)
        {
            Log.Warning(text, source);
        }

        public void Error(string text)
        {
            Log.Error(text, source);
        }

        public void Debug(string tag, string text)
        {
            Log.Inner(tag + " " + text, source);
        }
    }

    public static class LogFactory
    {
        /// <summary>
        /// A logger whose entries carry name as their source.
        /// </summary>
        public static Logger CreateLogger(string name)
        {
            return new Logger(name);
        }
    }

    internal static class Loger
    {
        public static void Error(object error)
        {
            Log.Error(error?.ToString(), "Framework");
        }
    }

    /// <summary>
    /// Logging in the form the toc loader writes it (W: warning, I: information).
    /// </summary>
    internal static class LecFoxLog
    {
        internal static class Log
        {
            public static void W(string source, string format, params object[] args)
            {
                LogService.Log.Warning(string.Format(format ?? string.Empty, args), source);
            }

            public static void I(string source, string text)
            {
                LogService.Log.Information(text, source);
            }
        }
    }

    internal static class MessageBox2
    {
        public static void Information(string text)
        {
            MessageBox.Show(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    internal static class Resource
    {
        internal static string F_LockForm_Lock_Invalid_Key => Properties.Resources.ResourceManager.GetString("F_LockForm_Lock_Invalid_Key");
    }
}
