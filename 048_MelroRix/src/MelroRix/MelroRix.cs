using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;

// Startup is the default Namespace for the startup project, thus Windows must be fully qualified.
namespace MelroRix
{
    public class App : System.Windows.Application
    {
        private Startup.Bootstrapper strapper;

        protected override void OnStartup(System.Windows.StartupEventArgs e)
        {
            if (e.Args.Contains("-z"))
            {
                AppDomain.CurrentDomain.SetData("ZuaDebugMode", true);
                // Optional, wait for debugger after processing extensions is done:
                AppDomain.CurrentDomain.SetData("ZuaDebugString", @"require(""LuaDebug"") Debugger.Start(""{0}"")");
            }

            base.OnStartup(e);

            strapper = new MelroRixBootstrapper();
            strapper.Startup(e);

        }

        protected override void OnExit(System.Windows.ExitEventArgs e)
        {
            strapper?.Exit(e);
            base.OnExit(e);
        }

        /// <summary>
        /// Application Entry Point.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.STAThreadAttribute()]
        public static void Main()
        {
            var app = new App();
            app.Run();
        }
    }

    public class MelroRixBootstrapper : Startup.Bootstrapper
    {

    }

    public static class ResourceCulture
    {
        public static System.Globalization.CultureInfo GetCulture()
        {
            return Properties.Resources.Culture;
        }
        public static void SetCulture(System.Globalization.CultureInfo cultureInfo)
        {
            Properties.Resources.Culture = cultureInfo;
        }
    }
}
