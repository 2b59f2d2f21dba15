using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Bravevia.Phoenix.MotionControl.QEC
{
    /// <summary>
    /// The circle test of the QEC pad (QEC.Adjust): runs one test circle of the study's path about the
    /// given centre through the channel's auto motion, samples the feedback positions of the two axes
    /// while it runs, and gives the measured circle, its roundness and the errors at the four quadrant
    /// crossings [top, right, bottom, left] (um).
    /// </summary>
    public class QECAdjust
    {
        private readonly QEC owner;
        private readonly List<Pos2D> samples = new List<Pos2D>();
        private Timer timer;

        internal QECAdjust(QEC owner)
        {
            this.owner = owner;
        }

        public bool IsTesting { get; private set; }

        /// <summary>Period of the position sampling.</summary>
        public static TimeSpan SamplePeriod { get; set; } = TimeSpan.FromMilliseconds(4);

        public void StartTest(QECAdjustParam param)
        {
            var channel = owner.Site?.Container as Channel.Channel;
            var auto = channel?.Auto;
            var generator = new QECCodeGenerator { HorizontalAxisIndex = param.HorizontalIndex, VerticalAxisIndex = param.VerticalIndex };
            string code = string.Empty;
            var start = new Point2D { Abscissa = param.Abscissa, Ordinate = param.Ordinate };
            if (IsTesting || auto == null || !generator.GenrateCircleCode(param.TestRadius, param.TestSpeed, start, ref code, new List<double[]>()))
                return;
            lock (samples)
                samples.Clear();
            var h = channel.Axes[param.HorizontalIndex];
            var v = channel.Axes[param.VerticalIndex];
            timer = new Timer(_ => { lock (samples) samples.Add(Sample(h, v)); }, null, TimeSpan.Zero, SamplePeriod);
            IsTesting = true;
            auto.TaskInfo.Code = code;
            auto.StartCode = true;
        }

        /// <summary>The feedback of both axes at one instant: read again when the first one moved meanwhile.</summary>
        private static Pos2D Sample(Core.Axis h, Core.Axis v)
        {
            double x, y;
            do
            {
                x = h.Feedback;
                y = v.Feedback;
            }
            while (x != h.Feedback);
            return new Pos2D { LeftPos = x, RightPos = y };
        }

        /// <summary>Ends the sampling; the samples stay for GetCircleData.</summary>
        public void StopTest()
        {
            timer?.Dispose();
            timer = null;
            IsTesting = false;
        }

        /// <summary>The sampled circle; sets the roundness (mm) and param.quadrantError.</summary>
        public Pos2D[] GetCircleData(ref QECAdjustParam param, ref double roundness)
        {
            Pos2D[] points;
            lock (samples)
                points = samples.ToArray();
            param.quadrantError = new double[4];
            double x0 = param.Abscissa, y0 = param.Ordinate, r = param.TestRadius;
            // The program leads in from the centre below the start line and out to it above: the circle's samples run from
            // the first one right of the centre and above it to the last one right of it and below it.
            points = points.SkipWhile(p => p.LeftPos <= x0 || p.RightPos <= y0).Reverse().SkipWhile(p => p.LeftPos <= x0 || p.RightPos >= y0).Reverse().ToArray();
            if (points.Length == 0)
                return points;
            var errors = points.Select(p => new { Angle = Math.Atan2(p.RightPos - y0, p.LeftPos - x0), Err = Math.Sqrt((p.LeftPos - x0) * (p.LeftPos - x0) + (p.RightPos - y0) * (p.RightPos - y0)) - r }).ToArray();
            roundness = errors.Max(e => e.Err) - errors.Min(e => e.Err);
            double[] crossings = { Math.PI / 2, 0, -Math.PI / 2, Math.PI };
            for (int i = 0; i < 4; i++)
            {
                // The largest deviation within 10 degrees of the crossing.
                var near = errors.Where(e => Math.Abs(Math.IEEERemainder(e.Angle - crossings[i], 2 * Math.PI)) <= Math.PI / 18).ToArray();
                param.quadrantError[i] = near.Length == 0 ? 0 : near.Max(e => Math.Abs(e.Err)) * 1000;
            }
            return points;
        }
    }
}
