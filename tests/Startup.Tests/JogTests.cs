/*
 * Moves Ch0's axes through its manual tasks: the Increase step task, the control pad's
 * ManualCommand press and release, and the pad's TurboCommand, then reads the board's axis
 * positions or the jog's velocity. ManualCommand takes a direction argument, a pressed flag and an
 * axis index, so a press must always be followed by a matching release. Every test stops its task
 * in finally and puts back any distance, speed, homed flag or Turbo setting it changed.
 */
using System;
using System.Threading;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using Xunit;

namespace Startup.Tests
{
    /// <summary>Ch0's manual jobs on the started machine: steps, the control pad's jog buttons and Turbo, moving the board's axes.</summary>
    public partial class StartupTests
    {
        [Fact]
        public void AStepOfX_EndsItsDistanceFurther()
        {
            var channel = (Channel)Phoenix.GetObject("#Ch0");
            var step = (Increase)channel["Increase"];
            var x = channel.Axes[0];
            // The step distance of entry 0 is saved for the finally block; before is where the
            // step is measured from.
            double distance = step[0].Distance, before = x.Position;
            try
            {
                step[0].Distance = 2.5;
                step[0].P = true;

                Assert.True(SpinWait.SpinUntil(() => Math.Abs(x.Position - (before + 2.5)) < 1e-9, 10000), "X at " + x.Position + ", not " + (before + 2.5));
                Thread.Sleep(200);
                // After the 200 ms wait X must still sit at before + 2.5 to 9 digits, so the step
                // ends at its distance and does not run past it.
                Assert.Equal(before + 2.5, x.Position, 9);
            }
            finally
            {
                // Stop ends the step if an assertion failed while it was still moving.
                step.Stop = true;
                step[0].Distance = distance;
            }
        }

        [Fact]
        public void TheControlPadsJogOfY_ThroughTargetManual_MovesYThatWayAndThenStops()
        {
            var channel = (Channel)Phoenix.GetObject("#Ch0");
            var jog = (Jog)channel["Jog"];
            var y = channel.Axes[1];
            double before = y.Position;
            try
            {
                // At the shipped machine's jog speed (Config/Active/InnerJogs_Ch0.Jog[1].xml).
                new NcTune.ManualCommand(1, true, y.Index).Execute(null);
                // More than 1 mm of travel shows that the jog runs continuously while the button
                // is held.
                Assert.True(SpinWait.SpinUntil(() => y.Position > before + 1, 10000), "Y did not move on: " + y.Position);

                new NcTune.ManualCommand(1, false, y.Index).Execute(null);
                // The test needs Y at rest by the time the release's Execute returns: a sample
                // taken then must still match 200 ms later.
                double stopped = y.Position;
                Thread.Sleep(200);
                Assert.Equal(stopped, y.Position);
                Assert.True(stopped > before + 1);
            }
            finally
            {
                jog.Stop = true;
            }
        }

        [Fact]
        public void TheControlPadsJogOfY_PressedAsXsIsReleased_LeavesTheJogAndChannelIdleWhenReleased()
        {
            var channel = (Channel)Phoenix.GetObject("#Ch0");
            var jog = (Jog)channel["Jog"];
            int x = channel.Axes[0].Index, y = channel.Axes[1].Index;
            try
            {
                new NcTune.ManualCommand(1, true, x).Execute(null);
                Assert.True(SpinWait.SpinUntil(() => jog.State == TaskState.Running, 10000), "the jog of X did not start");
                new NcTune.ManualCommand(1, false, x).Execute(null);
                // Y is pressed right after X's release, while X's jog may still be ending; the
                // test needs that overlap to leave both the jog and the channel Idle within 20 s.
                new NcTune.ManualCommand(1, true, y).Execute(null);
                Thread.Sleep(100);
                new NcTune.ManualCommand(1, false, y).Execute(null);

                Assert.True(SpinWait.SpinUntil(() => jog.State == TaskState.Idle && channel.State == ChannelState.Idle, 20000), "the jog reads " + jog.State + ", the channel " + channel.State);
            }
            finally
            {
                jog.Stop = true;
            }
        }

        [Fact]
        public void Turbo_SwitchesAHomedAxissJogBetweenItsLowAndHighSpeed()
        {
            var channel = (Channel)Phoenix.GetObject("#Ch0");
            var jog = (Jog)channel["Jog"];
            var x = channel.Axes[0];
            // The turbo flag, the homed flag and both speeds are saved because the test overwrites
            // all of them.
            bool turbo = jog.Turbo, homed = x.IsHomed;
            double low = jog[0].VelocityLow, high = jog[0].VelocityHigh;
            try
            {
                jog[0].VelocityLow = 10;
                jog[0].VelocityHigh = 100;
                jog.Turbo = false;
                // The test's name ties the low and high speed switch to a homed axis, so X is
                // marked homed; with Turbo off, Velocity reads the low speed, 10.
                x.IsHomed = true;
                Assert.Equal(10, jog[0].Velocity);

                // Each Execute flips Turbo, so Velocity goes 10, then 100, then 10 again.
                var command = new NcTune.TurboCommand(jog);
                command.Execute(null);
                Assert.True(jog.Turbo);
                Assert.Equal(100, jog[0].Velocity);
                command.Execute(null);
                Assert.Equal(10, jog[0].Velocity);
            }
            finally
            {
                x.IsHomed = homed;
                jog.Turbo = turbo;
                jog[0].VelocityLow = low;
                jog[0].VelocityHigh = high;
            }
        }
    }
}
