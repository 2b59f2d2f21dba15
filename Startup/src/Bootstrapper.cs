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
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;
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
        private string[] args;
        private AppInfo appInfo;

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
            // A restart asked through G.AppInfo: the program starts again once this one has let go of the host.
            if (appInfo != null && appInfo.Restart)
            {
                Process.Start(Process.GetCurrentProcess().MainModule.FileName, string.Join(" ", args));
            }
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
                LoadAddIns(Bravevia.Phoenix.Framework.Runtime.Instance.Setting.AddInsDir, application);
            }
            this.args = args;
            appInfo = new AppInfo(application, Bravevia.Phoenix.Framework.Runtime.Instance.Setting);
            G.AddObject("AppInfo", appInfo);
            splash.StartupStateChanged(StartupState.StartupComplete);
        }

        public void Stop()
        {
            host?.Dispose();
            host = null;
        }

        /// <summary>
        /// The add-in tree of AddInsDir (the host's SharpDevelop.addin and the add-ins' manifests); on the UI thread the
        /// workbench window is made and the /SharpDevelop/Workbench/AutostartNothingLoaded commands run.
        /// </summary>
        private static void LoadAddIns(string addInsDir, IApplication application)
        {
            if (addInsDir == null || !Directory.Exists(addInsDir))
            {
                return;
            }
            AddInTree.LoadDirectory(addInsDir);
            application.PostMajor(_ =>
            {
                var layout = new AvalonDockLayout();
                var window = new WpfWorkbench { WorkbenchLayout = layout, Content = layout.DockingManager };
                ((DefaultWorkbench)SD.Workbench).MainWindow = window;
                foreach (var command in AddInTree.BuildItems<System.Windows.Input.ICommand>("/SharpDevelop/Workbench/AutostartNothingLoaded", null, false))
                {
                    command.Execute(null);
                }
                window.Show();
            }, null);
        }
    }
}
