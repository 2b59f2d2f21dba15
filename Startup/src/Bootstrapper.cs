using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Bravevia.Phoenix.Extensions;
using Bravevia.Phoenix.Extensions.Service;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Framework.CNC;
using ICSharpCode.Core;
using Microsoft.Extensions.DependencyInjection;

namespace Startup
{
    /// <summary>
    /// The start of the main program inside WPF's App: registers the program's shell and the folders of
    /// Bootstrapper.cfg, creates and launches the runtime through CNCHost (Setting, Lua, boot scripts,
    /// tocs, type engines, core server) and stops it at exit. App.Run pumps the messages.
    /// </summary>
    public class Bootstrapper
    {
        private CNCHost host;

        public Bootstrapper()
        {
        }

        public void Startup(System.Windows.StartupEventArgs e)
        {
            var application = System.Windows.Application.Current;
            Start(e.Args, new HostApplication(SynchronizationContext.Current,
                () => application.Dispatcher.BeginInvoke(new Action(application.Shutdown))));
        }

        public void Exit(System.Windows.ExitEventArgs e)
        {
            Stop();
        }

        /// <summary>
        /// The start with the program's shell: -prompt writes the start's traces to the console (NcTune
        /// echoes them), -n also loads the add-ins of AddInsDir and runs their autostart commands.
        /// </summary>
        public void Start(string[] args, IApplication application)
        {
            if (args.Contains("-prompt"))
            {
                Trace.Listeners.Add(new ConsoleTraceListener());
            }
            var splash = new StartupTrace();
            splash.StartupStateChanged(StartupState.Starting);
            RuntimeAdapter.Instance.Build(o =>
            {
                var services = (IServiceCollection)o;
                services.AddSingleton<IRunTimeEnv>(Bravevia.Phoenix.Framework.Bootstrapper.Deserialize());
                services.AddSingleton(application);
                services.AddSingleton(new VeilStartupExtension(splash));
            });
            host = new CNCHost();
            host.Initialize();
            host.Launch();
            if (args.Contains("-n"))
            {
                LoadAddIns(Bravevia.Phoenix.Framework.Runtime.Instance.Setting.AddInsDir);
            }
            splash.StartupStateChanged(StartupState.StartupComplete);
        }

        public void Stop()
        {
            host?.Dispose();
            host = null;
        }

        private static void LoadAddIns(string addInsDir)
        {
            if (addInsDir == null || !Directory.Exists(addInsDir))
            {
                return;
            }
            AddInTree.LoadDirectory(addInsDir);
            foreach (var command in AddInTree.BuildItems<System.Windows.Input.ICommand>("/SharpDevelop/Workbench/AutostartNothingLoaded", null, false))
            {
                command.Execute(null);
            }
        }
    }
}
