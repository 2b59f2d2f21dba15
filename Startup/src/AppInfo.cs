using System;
using System.Diagnostics;
using System.IO;
using System.Xml.Linq;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;

namespace Startup
{
    /// <summary>
    /// The program's own object G.AppInfo, as the parts read it: Name and SetupName from App.cfg beside the program,
    /// IsSystemShell from the setting of that name (the program runs as the system's shell). Restart and DirectRestart
    /// end the program through its shell; it starts again once it has exited (Bootstrapper.Exit). RunNcCloudAdapter
    /// starts the cloud adapter program NcCloudAdapter.exe beside the program, where one is installed.
    /// </summary>
    public class AppInfo
    {
        private const string CloudAdapter = "NcCloudAdapter.exe";
        private readonly IApplication application;
        private readonly string bootDir;
        private bool restart;

        public AppInfo(IApplication application, Setting setting)
        {
            this.application = application;
            bootDir = setting.BootDir;
            var file = Path.Combine(bootDir, "App.cfg");
            var cfg = File.Exists(file) ? XElement.Load(file) : new XElement("App");
            Name = (string)cfg.Element("Name");
            SetupName = (string)cfg.Element("SetupName");
            IsSystemShell = Convert.ToBoolean(setting["IsSystemShell"] ?? false);
        }

        public string Name { get; }

        public string SetupName { get; }

        public bool IsSystemShell { get; }

        /// <summary>
        /// Set: the program is shut down through its shell and started again (a restored backup takes effect).
        /// </summary>
        public bool Restart
        {
            get { return restart; }
            set
            {
                if (!value || restart)
                    return;
                restart = true;
                Log.Information("AppInfo: restart");
                application.Shutdown();
            }
        }

        /// <summary>
        /// Set: the same restart, asked by a part that has saved its data already (applied compensation tables).
        /// </summary>
        public bool DirectRestart
        {
            get { return restart; }
            set { Restart = value; }
        }

        public bool RunNcCloudAdapter
        {
            set
            {
                if (!value)
                    return;
                var exe = Path.Combine(bootDir, CloudAdapter);
                if (!File.Exists(exe))
                {
                    Log.Warning("AppInfo: " + exe + " is not installed");
                    return;
                }
                Process.Start(new ProcessStartInfo(exe) { WorkingDirectory = bootDir });
            }
        }
    }
}
