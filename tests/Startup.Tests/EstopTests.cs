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
            var channel = (Channel)Phoenix.GetObject("#Ch0");
            var x = channel.Axes[0];
            double start = x.Position;
            string file = Path.Combine(Path.GetTempPath(), "estop-" + Guid.NewGuid().ToString("N") + ".nc");
            // 200 mm at 600 mm/min: 20 s of motion.
            File.WriteAllText(file, string.Format(CultureInfo.InvariantCulture, "G01 X{0} F600\nM30\n", start + 200));
            try
            {
                channel.Auto.LoadFile = file;
                channel.Auto.Start = true;
                Assert.True(SpinWait.SpinUntil(() => x.Position > start + 0.5, 10000), "the program did not move X");
                channel.EnterEstop();
                Assert.Equal(ChannelState.Estopped, channel.State);
                double held = double.NaN;
                Assert.True(SpinWait.SpinUntil(() => { double p = x.Position; Thread.Sleep(300); return (held = x.Position) == p; }, 5000), "X moves on in the estop");

                channel.LeaveEstop();
                Thread.Sleep(500);
                Assert.Equal(held, x.Position);
                Assert.NotEqual(ChannelState.Running, channel.State);
            }
            finally
            {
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
            channel.Mode = Modes.Jog;
            try
            {
                jog[0].P = true;
                Assert.True(SpinWait.SpinUntil(() => jog.State == TaskState.Running, 5000), "the jog did not start");
                channel.EnterEstop();
                Assert.True(SpinWait.SpinUntil(() => jog.State == TaskState.Idle, 5000), "the jog goes on in the estop");
            }
            finally
            {
                channel.LeaveEstop();
                jog[0].P = false;
                channel.Mode = Modes.Auto;
            }
            Assert.Equal(Modes.Auto, channel.Mode);
        }
    }
}
