namespace Bravevia.Phoenix.Messaging.Diagnostics
{
    /// <summary>
    /// State of the viewer's statistics: only Running takes in new diagnostics.
    /// </summary>
    enum RunningState
    {
        Running,
        Paused,
        Stopped
    }
}
