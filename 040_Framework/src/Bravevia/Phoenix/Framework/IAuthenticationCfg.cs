/*
 * Configuration shape: ordered level names, and per-user level, default password and auto-login
 * flag.
 */
using Bravevia.Phoenix.ConfigService;

namespace Bravevia.Phoenix.Framework
{
    public interface IAuthenticationCfg
    {
        IConfigArray<string> Levels { get; }
        IConfigSets<IPhoenixUserCfg> Users { get; }
    }

    public interface IPhoenixUserCfg
    {
        string Level { get; }
        string DefaultValue { get; }
        bool IsAutoLogin { get; }
    }
}
