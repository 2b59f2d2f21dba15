using System;
using System.Diagnostics;
using System.IO;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    /// <summary>
    /// The statistics of an auto task's runs (Auto.Statistics): start/end and run times, the line the
    /// run is at (from the executed-block records of the up-buffer, NcCmdDispatch), its percentage of
    /// the program's lines and the count of runs completed. Motions/Statistics.cs (another generation's
    /// partial half) stays out of the build. Path lengths and axis ranges need the analysis engine,
    /// which is not in the checkout: they stay 0 / empty.
    /// </summary>
    public class Statistics
    {
        private readonly Auto auto;
        private readonly Stopwatch running = new Stopwatch();
        private bool isRunning;

        internal Statistics(Auto auto)
        {
            this.auto = auto;
        }

        /// <summary>Whether the program's lines are known, so progress can be given.</summary>
        public bool CanStatistics => auto.TotalLineCount > 0;

        /// <summary>Machining runs that ended normally.</summary>
        public int CompletedCount { get; set; }

        /// <summary>Line the run is at (1 = the first).</summary>
        public uint CurrentLineNo { get; set; }

        /// <summary>The run executes the memory code (Auto.Code), not the program file.</summary>
        public bool IsInNcCoding { get; private set; }

        public string Name { get; private set; } = string.Empty;

        public DateTime StartTime { get; private set; }

        public DateTime EndTime { get; private set; }

        /// <summary>Wall time from the start to the end (or now, while the run goes on).</summary>
        public TimeSpan ElapsedTime => StartTime == default(DateTime) ? TimeSpan.Zero : (isRunning ? DateTime.Now : EndTime) - StartTime;

        public string ElapsedTimeString => Format(ElapsedTime);

        /// <summary>Seconds the run was running (pauses left out).</summary>
        public double ProcessTime => running.Elapsed.TotalSeconds;

        public string ProcessTimeString => Format(running.Elapsed);

        /// <summary>Running seconds of the current or last machining run (0 for a simulation).</summary>
        public double CuttingTime { get; private set; }

        public string CuttingTimeString => Format(TimeSpan.FromSeconds(CuttingTime));

        public int Percent => CanStatistics ? (int)Math.Min(100, CurrentLineNo * 100 / auto.TotalLineCount) : 0;

        /// <summary>Running time still to go, at the pace of the lines done so far.</summary>
        public TimeSpan RemainingTime => Percent == 0 ? TimeSpan.Zero : TimeSpan.FromTicks(running.Elapsed.Ticks * (100 - Percent) / Percent);

        public string RemainingTimeString => Format(RemainingTime);

        public double CuttingLength { get; internal set; }

        public double G00Length { get; internal set; }

        public double G01Length { get; internal set; }

        public double G02Length { get; internal set; }

        public double G03Length { get; internal set; }

        public double[] MotionMax { get; internal set; } = new double[0];

        public double[] MotionMin { get; internal set; } = new double[0];

        public double[] CuttingMax { get; internal set; } = new double[0];

        public double[] CuttingMin { get; internal set; } = new double[0];

        public double[] MotionScope => Range(MotionMin, MotionMax);

        public double[] CuttingScope => Range(CuttingMin, CuttingMax);

        internal void Started(bool isSimulation, bool isCode)
        {
            Name = isCode ? string.Empty : Path.GetFileName(auto.FilePath ?? string.Empty);
            IsInNcCoding = isCode;
            StartTime = DateTime.Now;
            CurrentLineNo = 0;
            CuttingTime = 0;
            running.Reset();
            isRunning = true;
        }

        internal void StateChanged(TaskState state, bool isSimulation)
        {
            if (state == TaskState.Running) running.Start(); else running.Stop();
            if (!isSimulation) CuttingTime = ProcessTime;
        }

        internal void Ended(bool isSimulation, bool normal)
        {
            running.Stop();
            isRunning = false;
            EndTime = DateTime.Now;
            if (!isSimulation && normal) CompletedCount++;
        }

        private static string Format(TimeSpan span) => string.Format("{0:00}:{1:00}:{2:00}", (int)span.TotalHours, span.Minutes, span.Seconds);

        private static double[] Range(double[] min, double[] max)
        {
            var range = new double[Math.Min(min.Length, max.Length)];
            for (int i = 0; i < range.Length; i++) range[i] = max[i] - min[i];
            return range;
        }
    }
}
