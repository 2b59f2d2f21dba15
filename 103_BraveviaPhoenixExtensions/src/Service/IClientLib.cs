using System;

// ClientLib's files name CommState and IClientLib without a using, so both stand in Bravevia.Phoenix.
namespace Bravevia.Phoenix
{
    /// <summary>
    /// Link state of a client to the core service.
    /// </summary>
    public enum CommState
    {
        Offline,
        Online
    }

    /// <summary>
    /// A client of the running core: its link state, raw requests and the remote services.
    /// </summary>
    public interface IClientLib
    {
        CommState State { get; }
        event EventHandler<CommState> StateChanged;
        TOutMessage Request<TInMessage, TOutMessage>(TInMessage message);
        T GetRequiredService<T>();
    }
}
