// Test-only stand-in for the two WPF types that DiagnosisPack's packing path touches
// (PackageInfo's Visibility properties, ProgressInfo's MessageBox), which Mono lacks.
// Built twice, as PresentationCore and as PresentationFramework, into the test output only.
[assembly: System.Reflection.AssemblyVersion("4.0.0.0")]

namespace System.Windows
{
#if CORE
    public enum Visibility
    {
        Visible,
        Hidden,
        Collapsed
    }
#else
    public enum MessageBoxButton
    {
        OK,
        OKCancel,
        YesNoCancel = 3,
        YesNo = 4
    }

    public enum MessageBoxResult
    {
        None,
        OK,
        Cancel,
        Yes = 6,
        No = 7
    }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string text, string caption)
        {
            throw new InvalidOperationException(caption + ": " + text);
        }

        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button)
        {
            throw new InvalidOperationException(caption + ": " + text);
        }
    }
#endif
}
