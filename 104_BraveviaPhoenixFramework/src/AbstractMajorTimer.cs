/*
 * Holds the state for timers whose subclasses implement Start and Stop. RaiseTick, callable only
 * from subclasses, handles one tick. It numbers the tick, and while IsDiagnostic is on it reads
 * two high-resolution counters. Whenever a reading reaches IntervalThreshold, or pushes the
 * running total to ElapsedThreshold, it counts an inner or idle interval, restarts that counter
 * and raises InnerTick or IdleTick. It then raises Tick with a MajorTimerArgs and only afterwards
 * stores the new tick count. Dispose releases the counters only if diagnostics created them.
 */
using System;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// 抽象主定时器
    /// </summary>
    public abstract class AbstractMajorTimer : AbstractDiagnosticsTimer, IDisposable
    {
        #region 字段

        /// <summary>
        /// Diagnostics are on by default. With both thresholds left at 0, any non-negative counter
        /// reading passes the test, so every tick counts an inner and an idle interval.
        /// </summary>
        private bool isDiagnostic = true;
        private double elapsedThreshold = 0;
        private double intervalThreshold = 0;

        private uint interval;
        private ulong tickCount = 0;
        private EventHandler tick;

        /// <summary>
        /// Null until the first diagnostic tick; Dispose checks for that.
        /// </summary>
        private HiPerfTimer innerQueryPerfCounter;

        private uint innerInterval = 0;
        private double innerElapsedTime = 0;
        private ulong innerTickCount = 0;
        private EventHandler innerTick;

        private HiPerfTimer idleQueryPerfCounter;

        private uint idleInterval = 0;
        private double idleElapsedTime = 0;
        private ulong idleTickCount = 0;
        private EventHandler idleTick;
        protected bool _disposed = false;

        #endregion

        #region 方法

        public abstract void Start();
        public abstract void Stop();

        #endregion

        #region 属性

        /// <summary>
        /// 获取或设置一个值，指定度量计时器实例是否收集和处理间隔时间超过阈值的诊断度量信息。
        /// true表示收集和处理或false表示不收集和处理。
        /// </summary>
        public override bool IsDiagnostic
        {
            get { return isDiagnostic; }
            set { isDiagnostic = value; }
        }

        /// <summary>
        /// 获取或设置一个值，指定度量计时器实例记录诊断度量信息的时间阈值。
        /// </summary>
        public override double ElapsedThreshold
        {
            get { return elapsedThreshold; }
            set { elapsedThreshold = value; }
        }

        /// <summary>
        /// 获取或设置一个值，指定度量计时器实例记录诊断度量信息的时间阈值。
        /// </summary>
        public override double IntervalThreshold
        {
            get { return intervalThreshold; }
            set { intervalThreshold = value; }
        }

        /// <summary>
        /// 获取一个值，指定定时器间隔值，以毫秒为单位计算。
        /// </summary>
        public uint Interval
        {
            get { return interval; }
            protected set { interval = value; }
        }

        /// <summary>
        /// 获取一个值，指定定时滴答计数值。
        /// </summary>
        public ulong TickCount
        {
            get { return tickCount; }
            private set { tickCount = value; }
        }

        /// <summary>
        /// 表示定时状态发生更改时发生的事件。
        /// </summary>
        public new event EventHandler Tick
        {
            add { tick += value; }
            remove { tick -= value; }
        }

        /// <summary>
        /// 激发“Tick”事件。
        /// </summary>
        protected virtual void RaiseTick()
        {
            // The first tick is numbered 1. The field only changes after the Tick handlers return,
            // so during Tick the TickCount property still shows the previous value while
            // args.TickCount shows the new one.
            ulong tc = tickCount + 1;

            MajorTimerArgs args = new MajorTimerArgs(interval, tc);

            if (isDiagnostic)
            {
                // Both perf counters are created at the first diagnostic tick.
                innerQueryPerfCounter = innerQueryPerfCounter ?? new HiPerfTimer();
                idleQueryPerfCounter = idleQueryPerfCounter ?? new HiPerfTimer();
                double ie = innerQueryPerfCounter.Duration();

                // Example with IntervalThreshold 50 and ElapsedThreshold 1000: innerElapsedTime is
                // 980 and the reading is 30. Since 30 < 50 but 980 + 30 = 1010 ≥ 1000, the
                // interval counts and the total becomes 1010. The total is never reduced, so every
                // later tick passes this test as well.
                if (ie >= intervalThreshold || innerElapsedTime + ie >= elapsedThreshold)
                {
                    innerQueryPerfCounter.Stop();

                    innerInterval++;
                    innerElapsedTime += ie;
                    // InnerTickCount always equals InnerInterval after an interval is counted.
                    innerTickCount = innerInterval;

                    // The counter is restarted so that the next reading covers only the time since
                    // this interval was counted.
                    innerQueryPerfCounter.Reset();
                    innerQueryPerfCounter.Start();

                    if (innerTick != null)
                    {
                        RaiseInnerTick();
                    }
                }

                double ii = idleQueryPerfCounter.Duration();

                // Same test as for the inner counter, applied to the idle counter and its own
                // running total.
                if (ii >= intervalThreshold || idleElapsedTime + ii >= elapsedThreshold)
                {
                    idleQueryPerfCounter.Stop();

                    idleInterval++;
                    idleElapsedTime += ii;
                    idleTickCount = idleInterval;

                    idleQueryPerfCounter.Reset();
                    idleQueryPerfCounter.Start();

                    if (idleTick != null)
                    {
                        RaiseIdleTick();
                    }
                }
            }

            // Tick is raised after the diagnostic events, so InnerTick and IdleTick handlers run
            // first on a tick.
            if (tick != null)
            {
                tick(this, args);
            }

            tickCount = tc;
        }



        /// <summary>
        /// Subclasses can overwrite this count, while the elapsed time and tick count next to it
        /// are private.
        /// </summary>
        public uint InnerInterval
        {
            get { return innerInterval; }
            protected set { innerInterval = value; }
        }


        public double InnerElapsedTime
        {
            get { return innerElapsedTime; }
            private set { innerElapsedTime = value; }
        }


        public ulong InnerTickCount
        {
            get { return innerTickCount; }
            private set { innerTickCount = value; }
        }


        public event EventHandler InnerTick
        {
            add { innerTick += value; }
            remove { innerTick -= value; }
        }

        protected virtual void RaiseInnerTick()
        {
            if (innerTick != null) innerTick(this, EventArgs.Empty);
        }

        public uint IdleInterval
        {
            get { return idleInterval; }
            protected set { idleInterval = value; }
        }

        public double IdleElapsedTime
        {
            get { return idleElapsedTime; }
            private set { idleElapsedTime = value; }
        }

        public ulong IdleTickCount
        {
            get { return idleTickCount; }
            private set { idleTickCount = value; }
        }

        public event EventHandler IdleTick
        {
            add { idleTick += value; }
            remove { idleTick -= value; }
        }

        protected virtual void RaiseIdleTick()
        {
            if (idleTick != null) idleTick(this, EventArgs.Empty);
        }
        #endregion

        #region 显示释放

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the perf counters are released; the events and counts stay as they were.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    if (this.innerQueryPerfCounter != null)
                        this.innerQueryPerfCounter.Dispose();

                    if (this.idleQueryPerfCounter != null)
                        this.idleQueryPerfCounter.Dispose();
                }

                _disposed = true;
            }
        }
        #endregion


    }

    /// <summary>
    /// Snapshot of the interval and the tick number passed to Tick handlers.
    /// </summary>
    public class MajorTimerArgs : EventArgs
    {
        private uint interval;
        private ulong tickCount;
        public MajorTimerArgs(uint interval, ulong tickCount)
        {
            this.Interval = interval;
            this.TickCount = tickCount;
        }

        /// <summary>
        /// 获取一个值，指定定时器间隔值，以毫秒为单位计算。
        /// </summary>
        public uint Interval
        {
            get { return interval; }
            private set { interval = value; }
        }

        /// <summary>
        /// 获取一个值，指定定时滴答计数值。
        /// </summary>
        public ulong TickCount
        {
            get { return tickCount; }
            private set { tickCount = value; }
        }
    }

}
