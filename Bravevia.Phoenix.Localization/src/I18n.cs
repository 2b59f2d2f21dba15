using System.Collections.Generic;
using Bravevia.Phoenix.Localization.Messages;

namespace Bravevia.Phoenix.Localization
{
    /// <summary>
    /// Texts of coded messages: the key is "MessageCodes.&lt;code&gt;", the default the zh-CN text
    /// below; args fill its {n} places.
    /// </summary>
    public static class I18n
    {
        static readonly Dictionary<MessageCodes, string> defaults = new Dictionary<MessageCodes, string>
        {
            { MessageCodes.ChannelRunning, "通道{0}正在运行。" },
        };

        public static string Get(MessageCodes code, params object[] args)
        {
            return string.Format(Localizer.LS("MessageCodes." + code, defaults[code]), args);
        }
    }
}
