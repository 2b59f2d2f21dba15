using System;
using System.Windows;

namespace Bravevia.Phoenix.Messaging.Diagnostics
{
    /// <summary>
    /// Start of the diagnostics viewer: opens MainWindow.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            new Application().Run(new MainWindow());
        }
    }
}
