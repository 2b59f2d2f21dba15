// Test-only stand-in for the few WPF types that the tested NcConfig code paths reach (Mono has no WPF): built as
// PresentationCore and as PresentationFramework into the test output only. A dialog the test does not expect fails it.
[assembly: System.Reflection.AssemblyVersion("4.0.0.0")]

namespace System.Windows
{
#if CORE
    public class RoutedEventArgs : EventArgs { }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);
#else
    public class FrameworkElement
    {
        public object Parent { get; set; }
        public event RoutedEventHandler Loaded;
    }

    public enum MessageBoxButton { OK, OKCancel, YesNoCancel = 3, YesNo = 4 }

    public enum MessageBoxImage { None, Hand = 16, Question = 32, Exclamation = 48, Asterisk = 64, Error = 16, Warning = 48, Information = 64 }

    public enum MessageBoxResult { None, OK, Cancel, Yes = 6, No = 7 }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string text) => throw new InvalidOperationException(text);
        public static MessageBoxResult Show(string text, string caption) => throw new InvalidOperationException(caption + ": " + text);
        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button) => throw new InvalidOperationException(caption + ": " + text);
        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage icon) => throw new InvalidOperationException(caption + ": " + text);
    }
#endif
}
