// Test-only stand-in for the few WPF types that the tested NcTune paths reach (Mono has no WPF): built as
// PresentationCore and as PresentationFramework into the test output only.
[assembly: System.Reflection.AssemblyVersion("4.0.0.0")]

#if CORE
namespace System.Windows
{
    public enum Visibility { Visible = 0, Hidden = 1, Collapsed = 2 }
}

namespace System.Windows.Media
{
    public class PointCollection : System.Collections.ObjectModel.Collection<Point> { }
}

namespace System.Windows.Input
{
    public static class CommandManager
    {
        public static event EventHandler RequerySuggested { add { } remove { } }
        public static void InvalidateRequerySuggested() { }
    }
}
#else
namespace System.Windows
{
    /// <summary>
    /// The application object (DispatcherObject of its thread, as in WPF): Current is set by the constructor.
    /// Test-only: Start makes one on a background thread whose dispatcher runs posted work; Shutdown clears Current.
    /// </summary>
    public class Application : System.Windows.Threading.DispatcherObject
    {
        public Application() { Current = this; }

        public static Application Current { get; private set; }

        public static Application Start()
        {
            var made = new System.Threading.ManualResetEvent(false);
            Application app = null;
            var thread = new System.Threading.Thread(() =>
            {
                System.Windows.Threading.Dispatcher dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
                app = new Application();
                made.Set();
                System.Windows.Threading.Dispatcher.Run();
            }) { IsBackground = true };
            thread.Start();
            made.WaitOne();
            return app;
        }

        public void Shutdown() { Current = null; }
    }

    public enum MessageBoxButton { OK = 0 }

    public enum MessageBoxImage { Asterisk = 64 }

    public enum MessageBoxResult { None = 0 }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage icon) { return MessageBoxResult.None; }
    }
}

namespace System.Windows.Controls
{
    public class UserControl { }

    public class ComboBox : Primitives.Selector { }
}

namespace System.Windows.Controls.Primitives
{
    public class Selector
    {
        public object SelectedItem { get; set; }
    }
}
#endif
