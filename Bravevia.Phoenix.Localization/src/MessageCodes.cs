namespace Bravevia.Phoenix.Localization.Messages
{
    /// <summary>Codes of the messages I18n.Get words.</summary>
    public enum MessageCodes
    {
        ChannelRunning,
    }
}
