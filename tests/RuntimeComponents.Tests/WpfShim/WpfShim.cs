// Test-only stand-in for the WPF type that SystemFunction's track control handlers load (the TrackControl's base,
// Mono has no WPF): built as PresentationFramework into the test output only.
[assembly: System.Reflection.AssemblyVersion("4.0.0.0")]

namespace System.Windows.Controls
{
    public class Border { }
}
