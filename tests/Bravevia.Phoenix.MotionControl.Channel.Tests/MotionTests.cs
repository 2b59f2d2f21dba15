/*
 * Drives the channel's axes on the device's core. One test sets an axis's position and activation
 * and reads them back. The other runs the QEC circle test on X and Y and checks the sampled
 * points. The circle test subscribes to the channel's task-end event, waits for it, and then
 * unsubscribes and removes the QEC before asserting anything.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.QEC;
using Xunit;

namespace Bravevia.Phoenix.MotionControl.Channel.Tests
{
    /// <summary>The channel's axes on the device's core: positions set, axes activated, and moved by the programs the channel runs.</summary>
    public partial class ChannelTests
    {
        [Fact]
        public void AnAxisTakesThePositionAndTheActivationItIsGiven()
        {
            Axis z = fixture.Channel.Axes[2];

            z.RawPosition = 120.5;
            z.Activated = true;

            Assert.Equal(120.5, z.RawPosition);
            // Feedback equals the raw position just set, with no motion in between.
            Assert.Equal(120.5, z.Feedback);
            Assert.True(z.Activated);
            z.Activated = false;
            Assert.False(z.Activated);
        }

        [Fact]
        public void TheCircleTestSamplesTheCircleTheAxesRunAboutTheirPosition()
        {
            var qec = new QEC.QEC("QEC");
            fixture.Channel.Add(qec, "QEC");
            QECAdjust adjust = ((QEC.QEC)fixture.Channel.QEC).Adjust;
            Axis x = fixture.Channel.Axes[0], y = fixture.Channel.Axes[1];
            // The circle is centred on the axes' current positions, with radius 5 and speed 3000
            // passed to the test.
            var param = new QECAdjustParam { HorizontalIndex = 0, VerticalIndex = 1, Abscissa = x.RawPosition, Ordinate = y.RawPosition, TestRadius = 5, TestSpeed = 3000 };
            var ended = new BlockingCollection<bool>();
            Action<bool> end = ended.Add;
            fixture.Channel.Auto.TaskEnded += end;

            adjust.StartTest(param);
            // Waits up to 10 s for the channel's program to end; false means the wait timed out.
            bool done = ended.TryTake(out _, 10000);
            // Clean-up comes before the asserts, so a failing or timed-out run still leaves the
            // channel without the QEC and without the handler.
            adjust.StopTest();
            fixture.Channel.Auto.TaskEnded -= end;
            fixture.Channel.Remove(qec);

            Assert.True(done, "the circle did not end");
            double roundness = 0;
            Pos2D[] points = adjust.GetCircleData(ref param, ref roundness);
            // Two turns at 50 mm/s sampled every 4 ms, each point on the circle; the axes are back at its centre.
            Assert.True(points.Length > 100, points.Length + " points");
            Assert.All(points, p => Assert.Equal(5, Math.Sqrt(Math.Pow(p.LeftPos - param.Abscissa, 2) + Math.Pow(p.RightPos - param.Ordinate, 2)), 6));
            Assert.Equal(0, roundness, 6);
            // The lowest Y lies more than 4.99 below the centre and the highest X more than 4.99
            // beyond it. Together they show the path reached the bottom and right edges of the
            // circle.
            Assert.True(points.Min(p => p.RightPos) < param.Ordinate - 4.99 && points.Max(p => p.LeftPos) > param.Abscissa + 4.99);
            Assert.Equal(param.Abscissa, x.Feedback, 6);
            Assert.Equal(param.Ordinate, y.Feedback, 6);
        }
    }
}
