namespace Bravevia.Phoenix.MotionControl.Channel.Diagnostics
{
    /// <summary>Diagnostic snapshot of a channel.</summary>
    public struct ChannelSnapshot
    {
        public ChannelState State { get; set; }

        public string Mode { get; set; }
    }

    /// <summary>Diagnostic snapshot of a channel's auto motion.</summary>
    public struct AutoState
    {
    }
}
