using System.Timers;

namespace Bravevia.Phoenix.ClientLib
{
    /// <summary>
    /// A restartable interval timer (see WatchDogTimer).
    /// </summary>
    interface ITimer
    {
        double Interval { get; set; }
        event ElapsedEventHandler Elapsed;
        void Start();
        void Stop();
    }
}
