namespace Bravevia.Phoenix.Extensions
{
    public enum StartupState
    {
        Starting,
        StartupComplete
    }

    /// <summary>
    /// The start-up splash: its state, the text of the step being run and the progress.
    /// </summary>
    public interface IStartupProcessExtension
    {
        void StartupStateChanged(StartupState state);
        void StartupApplicationUI(string info);
        void StartupProcessChanged(string text, int progress);
    }

    /// <summary>
    /// The service that holds the splash of this start (resolved from the host's services).
    /// </summary>
    public class VeilStartupExtension
    {
        public VeilStartupExtension(IStartupProcessExtension current)
        {
            Current = current;
        }

        public IStartupProcessExtension Current { get; }
    }

    /// <summary>
    /// State of the main window that the splash follows.
    /// </summary>
    public static class MainApplication
    {
        /// <summary>
        /// Set once the main window is up, so the splash closes fast.
        /// </summary>
        public static bool FormClose { get; set; }

        /// <summary>
        /// Seconds the splash takes to show its progress once the start has run.
        /// </summary>
        public static int DISPLAYONTIMER { get; set; } = 5;
    }
}
