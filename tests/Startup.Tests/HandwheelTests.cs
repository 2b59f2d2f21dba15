/*
 * Feeds pulses to Ch0's handwheel by writing the board controller's analog inputs from the test,
 * and checks two pad jobs: the handwheel mode moving the selected axis, and the handwheel guide
 * that lets an Auto program advance only while the wheel turns. Input 0 holds a running pulse
 * total, so each test reads the current count and writes count plus the pulses it wants. Every
 * finally block puts back the channel's mode, the feed-rate percentages and the ratio and axis
 * inputs it changed.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Bravevia.MotionControl;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using NcTune.Delegate;
using Xunit;
using Channel = Bravevia.Phoenix.MotionControl.Channel.Channel;

namespace Startup.Tests
{
    /// <summary>
    /// Ch0's handwheel on the shipped machine (G.HandwheelDevice on the stand-in board's handwheel, the LD5S's analog inputs
    /// pulse count 0, ratio 1, axis number 2): the pad's handwheel mode and its guide.
    /// </summary>
    public partial class StartupTests
    {
        /// <summary>
        /// Resolved through its Phoenix path on every access; its analog inputs 0, 1 and 2 carry
        /// the pulse count, the ratio and the axis number.
        /// </summary>
        static Controller HandwheelBoard => (Controller)Phoenix.GetObject("G.Device0.Adapter.Bus0.Controller0");

        [Fact]
        public void InThePadsHandwheelMode_100PulsesAtX10_MoveTheSelectedAxisOneMillimetre_AndLeavingTheModeLeavesIt()
        {
            var channel = (Channel)Phoenix.GetObject("#Ch0");
            var handwheel = (Handwheel)channel["Handwheel"];
            var pad = NcTune.InnerControlViewModel.GetInstance(channel, true);
            var y = channel.Axes[1];
            // The manual flag is saved for the finally block, and the device's current pulse count
            // is the base for the pulse steps below.
            int manual = ModeManager.ManualFlag[channel.Index], count = handwheel.HandwheelDevice.PulseCount;
            try
            {
                // Ratio 1 (x10: 0.01 mm a pulse, Config/Active/Handwheel_Ch0.Handwheel.xml), axis number 2 (Y, Config.lua's Map).
                NativeDriver.SetAnalogIn(HandwheelBoard, 1, 1);
                // Axis number 2 selects Y.
                NativeDriver.SetAnalogIn(HandwheelBoard, 2, 2);
                // Setting the pad's mode both switches the channel to HW and enters the handwheel,
                // as the next two asserts require.
                pad.IsHandWheelMode = true;
                Assert.Equal(Modes.HW, channel.Mode);
                Assert.True(handwheel.IsEntered);

                double before = y.Position;
                // Writing count + 100 is a change of 100 pulses; at x10 (0.01 mm a pulse) that is
                // 100 × 0.01 = 1 mm of Y.
                NativeDriver.SetAnalogIn(HandwheelBoard, 0, count += 100);
                Assert.True(SpinWait.SpinUntil(() => Math.Abs(y.Position - (before + 1)) < 1e-9, 10000), "Y at " + y.Position + ", not " + (before + 1));
                Thread.Sleep(200);
                // The 200 ms pause before the 9-digit compare shows that Y stays at the target and
                // does not overshoot it.
                Assert.Equal(before + 1, y.Position, 9);

                // Once the channel is back in Auto the handwheel is left, so the next 100 pulses
                // must leave Y at before + 1.
                ModeManager.ToAuto(channel);
                Assert.False(handwheel.IsEntered);
                NativeDriver.SetAnalogIn(HandwheelBoard, 0, count += 100);
                Thread.Sleep(300);
                Assert.Equal(before + 1, y.Position, 9);
            }
            finally
            {
                channel.Mode = Modes.Auto;
                ModeManager.ManualFlag[channel.Index] = manual;
                // Ratio and axis inputs go back to 0 so later tests start with no axis selected.
                NativeDriver.SetAnalogIn(HandwheelBoard, 1, 0);
                NativeDriver.SetAnalogIn(HandwheelBoard, 2, 0);
            }
        }

        [Fact]
        public void WithThePadsGuideEntered_AProgramStandsWhileTheHandwheelStands_AndAdvancesWhileItTurns()
        {
            var channel = (Channel)Phoenix.GetObject("#Ch0");
            var gear = (HandwheelGear)channel["Gear"];
            var pad = NcTune.InnerControlViewModel.GetInstance(channel, true);
            var x = channel.Axes[0];
            // Both feed-rate percentages are saved because entering the guide sets GXXFrp to 0,
            // and the finally block writes both back.
            double start = x.Position, g00Frp = channel.G00Frp, gxxFrp = channel.GXXFrp;
            int count = gear.PulseCount;
            string file = Path.Combine(Path.GetTempPath(), "guide-" + Guid.NewGuid().ToString("N") + ".nc");
            // 20 mm at 600 mm/min: 2 s of motion at 100 %.
            File.WriteAllText(file, string.Format(CultureInfo.InvariantCulture, "G01 X{0} F600\nM30\n", start + 20));
            try
            {
                // One Execute of the guide command enters the gear, which Auto sees as
                // IsGearEntered; with GXXFrp at 0 the program's own feed stands.
                pad.HWGuideCommand.Execute(null);
                Assert.True(gear.IsEntered);
                Assert.True(channel.Auto.IsGearEntered);
                Assert.Equal(0, channel.GXXFrp);

                channel.Auto.LoadFile = file;
                channel.Auto.Start = true;
                Assert.True(SpinWait.SpinUntil(() => channel.State == ChannelState.Running, 10000), "the program did not start");
                Thread.Sleep(500);
                // The program is Running, yet after half a second X has not moved: only pulses
                // advance it now.
                Assert.Equal(start, x.Position);

                // 5 pulses every 10 ms (about 500 a second) until X went half a millimetre.
                Assert.True(SpinWait.SpinUntil(() => { NativeDriver.SetAnalogIn(HandwheelBoard, 0, count += 5); Thread.Sleep(10); return x.Position > start + 0.5; }, 10000), "X did not advance");
                double stood = double.NaN;
                // The same check as in the estop test: once the pulses stop, two samples of X 300
                // ms apart must agree, and stood below start + 20 shows that the program stopped
                // short of its end while the channel stays Running.
                Assert.True(SpinWait.SpinUntil(() => { double p = x.Position; Thread.Sleep(300); return (stood = x.Position) == p; }, 5000), "X goes on without the handwheel");
                Assert.True(stood < start + 20);
                Assert.Equal(ChannelState.Running, channel.State);

                // A second Execute leaves the guide and puts back both percentages saved above.
                pad.HWGuideCommand.Execute(null);
                Assert.False(gear.IsEntered);
                Assert.False(channel.Auto.IsGearEntered);
                Assert.Equal(gxxFrp, channel.GXXFrp);
                Assert.Equal(g00Frp, channel.G00Frp);
            }
            finally
            {
                // Leave is set again in case a failed assert left the gear entered.
                gear.Leave = true;
                channel.G00Frp = g00Frp;
                channel.GXXFrp = gxxFrp;
                if (channel.State != ChannelState.Idle)
                    channel.Stop = true;
                SpinWait.SpinUntil(() => channel.State == ChannelState.Idle, 10000);
                File.Delete(file);
            }
        }
    }
}
