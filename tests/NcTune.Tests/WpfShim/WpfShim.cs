// Test-only stand-in for the few WPF types that the tested NcTune paths reach (Mono has no WPF): built as
// PresentationCore and as PresentationFramework into the test output only.
[assembly: System.Reflection.AssemblyVersion("4.0.0.0")]

#if CORE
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
    public class Application
    {
        public static Application Current { get { return null; } }
        public System.Windows.Threading.Dispatcher Dispatcher { get { return null; } }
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
