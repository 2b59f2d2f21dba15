using System.Collections.Generic;

namespace Bravevia.Phoenix.Extensions.Service
{
    // The services below are handed out by IClientLib.GetRequiredService; no code in the product
    // calls a member of them yet, so they carry none.

    /// <summary>
    /// Localized texts of the core.
    /// </summary>
    public interface ILocService
    {
    }

    /// <summary>
    /// The core's string parser (placeholders in texts).
    /// </summary>
    public interface IStringParserService
    {
    }

    /// <summary>
    /// The core's log.
    /// </summary>
    public interface ILogService
    {
    }

    /// <summary>
    /// The core's targets (machine programs).
    /// </summary>
    public interface ITargetService
    {
    }

    /// <summary>
    /// One published log entry.
    /// </summary>
    public interface ILogEntity
    {
        string Flag { get; }
        string Source { get; }
        string Text { get; }
        string CreateTime { get; }
    }

    /// <summary>
    /// Extra name/value settings of the host.
    /// </summary>
    public interface IExtendSettings
    {
        IReadOnlyDictionary<string, string> Exts { get; }
    }
}
