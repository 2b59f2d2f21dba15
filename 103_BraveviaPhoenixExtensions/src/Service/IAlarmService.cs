using System;
using System.Collections.Generic;

namespace Bravevia.Phoenix.Extensions.Service
{
    /// <summary>
    /// Alarms raised (StateIn) and cleared (StateOut) by flag and id.
    /// </summary>
    public interface IAlarmService
    {
        IObservable<IAlarmNotify> Monitor();
        void StateIn(string flag, string id, string content, string source);
        void StateOut(string flag, string id, string content, string source);
        IEnumerable<IAlarmEntity> GetActiveAlarms();
    }

    public interface IAlarmEntity
    {
        string ID { get; }
        string Flag { get; }
        string Source { get; }
        string Text { get; }
    }

    /// <summary>
    /// Whether the entity of a notification was raised or cleared.
    /// </summary>
    public enum AlarmNotifyType
    {
        StateIn,
        StateOut
    }

    public interface IAlarmNotify
    {
        AlarmNotifyType Type { get; }
        IAlarmEntity Entity { get; }
    }
}
