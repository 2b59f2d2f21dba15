/*
 * Drives channel #Ch0 of the started program into and out of its emergency stop while a program, a
 * jog or a step runs or is asked for, and reads the board's axis positions to check that nothing
 * moves in the estop and nothing resumes on leaving it. Every test uses the same channel object,
 * so each finally block leaves the estop, stops or releases what it started, and waits for the
 * channel to be Idle before the next test runs.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using Xunit;

namespace Startup.Tests
{
    /// <summary>Ch0's emergency stop reaches the device: what runs on the channel ends and its axes stay where they are.</summary>
    public partial class StartupTests
    {
        [Fact]
        public void Ch0sEstop_StopsTheRunningProgramsAxes_AndLeavingItStartsNothing()
        {
            // The channel is found by its Phoenix address, so all tests of the class share this
            // one live object.
            var channel = (Channel)Phoenix.GetObject("#Ch0");
            var x = channel.Axes[0];
            double start = x.Position;
            // A fresh GUID in the name keeps repeated runs from loading one another's program
            // files.
            string file = Path.Combine(Path.GetTempPath(), "estop-" + Guid.NewGuid().ToString("N") + ".nc");
            // 200 mm at 600 mm/min: 20 s of motion.
            File.WriteAllText(file, string.Format(CultureInfo.InvariantCulture, "G01 X{0} F600\nM30\n", start + 200));
            try
            {
                channel.Auto.LoadFile = file;
                channel.Auto.Start = true;
                // Waiting until X is half a millimetre past its start proves the program is really
                // moving, so the later hold check is not passing on an axis that never started.
                Assert.True(SpinWait.SpinUntil(() => x.Position > start + 0.5, 10000), "the program did not move X");
                channel.EnterEstop();
                Assert.Equal(ChannelState.Estopped, channel.State);
                double held = double.NaN;
                // The spin takes a sample of X, sleeps 300 ms and samples again, succeeding once
                // the two samples are equal within 5 s; the last sample is left in held for the
                // checks after leaving the estop.
                Assert.True(SpinWait.SpinUntil(() => { double p = x.Position; Thread.Sleep(300); return (held = x.Position) == p; }, 5000), "X moves on in the estop");

                // Leaving the estop must not resume the ended program: half a second later X is
                // still at held and the channel is not Running.
                channel.LeaveEstop();
                Thread.Sleep(500);
                Assert.Equal(held, x.Position);
                Assert.NotEqual(ChannelState.Running, channel.State);
            }
            finally
            {
                // Leaving the estop again here frees the channel even when an assertion failed
                // inside it; Stop is only sent when the channel is not already Idle.
                channel.LeaveEstop();
                if (channel.State != ChannelState.Idle)
                    channel.Stop = true;
                SpinWait.SpinUntil(() => channel.State == ChannelState.Idle, 10000);
                File.Delete(file);
            }
        }

        [Fact]
        public void Ch0sEstop_EndsItsJog()
        {
            var channel = (Channel)Phoenix.GetObject("#Ch0");
            var jog = (Jog)channel["Jog"];
            // The jog is only started once the channel is in Jog mode.
            channel.Mode = Modes.Jog;
            try
            {
                jog[0].P = true;
                Assert.True(SpinWait.SpinUntil(() => jog.State == TaskState.Running, 5000), "the jog did not start");
                channel.EnterEstop();
                // The estop ends the jog task by itself, with P still set, which the finally block
                // clears afterwards.
                Assert.True(SpinWait.SpinUntil(() => jog.State == TaskState.Idle, 5000), "the jog goes on in the estop");
            }
            finally
            {
                channel.LeaveEstop();
                jog[0].P = false;
                channel.Mode = Modes.Auto;
            }
            // The finally block must have put the channel back in Auto for the other tests.
            Assert.Equal(Modes.Auto, channel.Mode);
        }

        [Fact]
        public void InCh0sEstop_AProgramAJogAndAStepMoveNothing_AndAfterLeavingItAStepMoves()
        {
            var channel = (Channel)Phoenix.GetObject("#Ch0");
            var jog = (Jog)channel["Jog"];
            var step = (Increase)channel["Increase"];
            var x = channel.Axes[0];
            var y = channel.Axes[1];
            var z = channel.Axes[2];
            double[] before = { x.Position, y.Position, z.Position };
            // Step entry 1's distance is saved here and restored at the end of the finally block.
            double distance = step[1].Distance;
            string file = Path.Combine(Path.GetTempPath(), "estop-" + Guid.NewGuid().ToString("N") + ".nc");
            // A 30 mm move of X: any progress of the run would show in the position check.
            File.WriteAllText(file, string.Format(CultureInfo.InvariantCulture, "G01 X{0} F600\nM30\n", before[0] + 30));
            // The start is queued to the channel's task thread: the run has been tried once it ended.
            int ended = 0;
            // The event is counted with Interlocked because it is raised on the channel's task
            // thread.
            Action<int> onEnded = type => Interlocked.Increment(ref ended);
            channel.Auto.TaskEndedEx += onEnded;
            try
            {
                channel.Auto.LoadFile = file;
                step[1].Distance = 3;
                // The estop is entered first, so the program start, the jog press and the step
                // press below are all made inside it.
                channel.EnterEstop();
                channel.Auto.Start = true;
                new NcTune.ManualCommand(-1, true, z.Index).Execute(null);
                step[1].P = true;
                // All three tasks must be Idle and the one queued run must have ended before
                // positions are compared; otherwise a late start could still move an axis.
                Assert.True(SpinWait.SpinUntil(() => ended == 1 && channel.Auto.State == TaskState.Idle && jog.State == TaskState.Idle && step.State == TaskState.Idle, 10000),
                    "in the estop: runs ended " + ended + ", Auto " + channel.Auto.State + ", Jog " + jog.State + ", Increase " + step.State);
                Thread.Sleep(300);
                // The extra 300 ms wait lets any late motion show up before the three positions
                // are compared as one array.
                Assert.Equal(before, new[] { x.Position, y.Position, z.Position });
                new NcTune.ManualCommand(-1, false, z.Index).Execute(null);
                step[1].P = false;

                channel.LeaveEstop();
                step[1].P = true;
                // After leaving the estop, the same step of 3 must move Y by exactly 3 (within
                // 1e-9), which shows the estop left the step usable.
                Assert.True(SpinWait.SpinUntil(() => Math.Abs(y.Position - (before[1] + 3)) < 1e-9, 10000), "Y at " + y.Position + ", not " + (before[1] + 3));
            }
            finally
            {
                // The handler is removed first so that the stops below do not count as runs.
                channel.Auto.TaskEndedEx -= onEnded;
                channel.LeaveEstop();
                step[1].P = false;
                step.Stop = true;
                jog.Stop = true;
                step[1].Distance = distance;
                if (channel.State != ChannelState.Idle)
                    channel.Stop = true;
                SpinWait.SpinUntil(() => channel.State == ChannelState.Idle, 10000);
                File.Delete(file);
            }
        }
    }
}
