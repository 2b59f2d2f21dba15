using System;
using System.Threading;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// The runtime's periodic timer: every Period milliseconds it raises Tick, then Elapsed, on a
    /// pool thread. A tick that is still running when the next is due makes that one skip.
    /// </summary>
    public class MultimediaTimer : AbstractDiagnosticsTimer, IDisposable
    {
        private Timer timer;
        private int running;
        private readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        private double lastTick;

        /// <summary>Measures each tick's handler time and the interval between ticks; a tick over a (positive) threshold counts as overflow.</summary>
        public override bool IsDiagnostic { get; set; }

        public override double ElapsedThreshold { get; set; }

        public override double IntervalThreshold { get; set; }

        public uint Resolution { get; private set; } = 1;

        public int Period { get; set; } = 10;

        public TimerStatus Status { get; private set; } = TimerStatus.Stoped;

        public event EventHandler Tick;

        public event EventHandler Elapsed;

        public void SetResolution(uint resolution)
        {
            Resolution = resolution;
        }

        public void Start()
        {
            if (Status == TimerStatus.Running)
                return;
            if (Period <= 0)
                throw new InvalidOperationException("timer period must be positive");
            Status = TimerStatus.Running;
            timer = new Timer(OnTimer, null, Period, Period);
        }

        public void Stop()
        {
            Status = TimerStatus.Stoped;
            timer?.Dispose();
            timer = null;
        }

        private void OnTimer(object state)
        {
            if (Interlocked.Exchange(ref running, 1) == 1)
                return;
            double start = clock.Elapsed.TotalMilliseconds;
            try
            {
                Tick?.Invoke(this, EventArgs.Empty);
                Elapsed?.Invoke(this, EventArgs.Empty);
            }
            finally
            {
                if (IsDiagnostic)
                {
                    IntervalTime = start - lastTick;
                    ElapsedTime = clock.Elapsed.TotalMilliseconds - start;
                    if ((ElapsedThreshold > 0 && ElapsedTime > ElapsedThreshold) || (IntervalThreshold > 0 && IntervalTime > IntervalThreshold))
                        OverflowCount++;
                }
                lastTick = start;
                running = 0;
            }
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
