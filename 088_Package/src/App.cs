using System;
using System.Globalization;
using System.Threading;
using System.Windows;

namespace Package
{
    /// <summary>
    /// Starts the diagnosis package wizard. "-l en-US" (passed by NcConfig for non-Chinese UIs)
    /// selects the language of the texts.
    /// </summary>
    public class App : Application
    {
        [STAThread]
        public static void Main(string[] args)
        {
            var index = Array.IndexOf(args, "-l");
            if (index >= 0 && index + 1 < args.Length)
            {
                try
                {
                    Package.Properties.Resource.Culture = Thread.CurrentThread.CurrentUICulture = new CultureInfo(args[index + 1]);
                }
                catch (CultureNotFoundException)
                {
                }
            }
            var app = new App();
            var window = new MainWindow();
            if (!window.InitFailed)
            {
                app.Run(window);
            }
        }
    }
}
