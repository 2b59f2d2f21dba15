using System;
using System.Collections.Generic;

namespace Bravevia.Phoenix.Framework.Module
{
    [Flags]
    public enum PluginRequestAttributes
    {
        None = 0,
        /// <summary>
        /// The request is called once the host has loaded.
        /// </summary>
        Call = 1
    }

    /// <summary>
    /// Work a plug-in asks the host to run after start.
    /// </summary>
    public class PluginRequest
    {
        private readonly Action action;

        public PluginRequest(PluginRequestAttributes attributes, Action action)
        {
            Attributes = attributes;
            this.action = action;
        }

        public PluginRequestAttributes Attributes { get; }

        public void Invoke()
        {
            action();
        }
    }

    /// <summary>
    /// The plug-ins of the host and the requests they made.
    /// </summary>
    public sealed class PluginHost
    {
        public static PluginHost Instance { get; } = new PluginHost();

        private PluginHost()
        {
        }

        public List<object> Plugins { get; } = new List<object>();

        public List<PluginRequest> Requests { get; } = new List<PluginRequest>();
    }

    /// <summary>
    /// A plug-in that shows as a launcher menu item and keeps its state between runs.
    /// </summary>
    public abstract class LauncherMenuItem
    {
        public bool StateChanged { get; protected set; }

        /// <summary>
        /// Saves the state when it changed since the last save.
        /// </summary>
        public void SaveDefaultStateIfNeed()
        {
            if (!StateChanged)
                return;
            SaveDefaultState();
            StateChanged = false;
        }

        protected abstract void SaveDefaultState();
    }

    /// <summary>
    /// The extensions loaded into the host, by name; those that are IExportable add their
    /// services once the host has loaded.
    /// </summary>
    public sealed class ExtensionContainer
    {
        public static ExtensionContainer Instance { get; } = new ExtensionContainer();

        private ExtensionContainer()
        {
        }

        public Dictionary<string, object> Extensions { get; } = new Dictionary<string, object>();
    }

    /// <summary>
    /// The module stages of the host start: Scan, ResolveDependency and Rope (run again once the
    /// host has loaded). Which modules it handles is part of the start path, not built here.
    /// </summary>
    public sealed class ModuleManagerEx
    {
        public void Scan()
        {
        }

        public void ResolveDependency()
        {
        }

        public void Rope()
        {
        }
    }
}
