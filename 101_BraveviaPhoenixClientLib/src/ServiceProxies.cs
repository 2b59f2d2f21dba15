using Bravevia.Phoenix.Extensions.Service;

namespace Bravevia.Phoenix.ClientLib
{
    // Proxies of the remaining services of IClientLib.GetRequiredService, for the service's own
    // instances (empty instance id).

    class LocProxy : NQDelegate<ILocService>, ILocService
    {
        public LocProxy(ClientLibImpl client) : base(client, string.Empty)
        {
        }
    }

    class StringParserProxy : NQDelegate<IStringParserService>, IStringParserService
    {
        public StringParserProxy(ClientLibImpl client) : base(client, string.Empty)
        {
        }
    }

    class LogProxy : NQDelegate<ILogService>, ILogService
    {
        public LogProxy(ClientLibImpl client) : base(client, string.Empty)
        {
        }
    }

    class TargetProxy : NQDelegate<ITargetService>, ITargetService
    {
        public TargetProxy(ClientLibImpl client) : base(client, string.Empty)
        {
        }
    }

    static class LocalizerFactory
    {
        public static ILocService Create(ClientLibImpl client) => new LocProxy(client);
    }

    /// <summary>
    /// The parser runs in the service, which localizes with its own localizer.
    /// </summary>
    static class StringParserFactory
    {
        public static IStringParserService Create(ClientLibImpl client, ILocService localizer) => new StringParserProxy(client);
    }
}
