/*
 * Tests of Ch0's operator values on the started machine: the cutting feed override and its
 * maximum, the homed check of the pad's start, saving and loading kept parameters, and the spindle
 * speed. RunCuttingMove writes a one-move program to a temporary file, starts it in auto mode and
 * times it until TaskEnded fires, so the override test can compare run times. Each test saves the
 * values it touches and puts them back in finally.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using Bravevia.Phoenix.MotionControl.Core.Spindle;
using ICSharpCode.Core;
using Xunit;

namespace Startup.Tests
{
    /// <summary>Ch0's operator values on the shipped machine: feed overrides, the homed check, kept parameters, the spindle's speed.</summary>
    public partial class StartupTests
    {
        /// <summary>Runs "G01 X(x+dx) F600" on Ch0 and returns the seconds from the start to the end of the run.</summary>
        static double RunCuttingMove(Channel channel, double dx)
        {
            // TaskEnded adds its flag here, so the test thread can block on TryTake until the run
            // ends on another thread.
            var ended = new BlockingCollection<bool>();
            channel.Auto.TaskEnded += ended.Add;
            // A fresh GUID in the name keeps each run's file apart from any other.
            string file = Path.Combine(Path.GetTempPath(), "frp-" + Guid.NewGuid().ToString("N") + ".nc");
            // InvariantCulture keeps a decimal point in the X word. The target is relative to the
            // first axis, e.g. a position of 12.5 with dx 10 gives "G01 X22.5 F600".
            File.WriteAllText(file, string.Format(CultureInfo.InvariantCulture, "G01 X{0} F600\nM30\n", channel.Axes[0].Position + dx));
            try
            {
                channel.Auto.LoadFile = file;
                // The clock starts just before Start, so the elapsed time covers the run and the
                // wait for its end.
                var clock = Stopwatch.StartNew();
                channel.Auto.Start = true;
                Assert.True(ended.TryTake(out _, 30000), "the run did not end");
                return clock.Elapsed.TotalSeconds;
            }
            finally
            {
                // The handler is taken off so later runs do not add to this collection, and the
                // file goes even when the run failed.
                channel.Auto.TaskEnded -= ended.Add;
                File.Delete(file);
            }
        }

        [Fact]
        public void Ch0sCuttingOverride_IsTheOneThePadAndGRead_LimitedByItsMaximum_AndSlowsACuttingMove()
        {
            var channel = (Channel)Phoenix.GetObject("#Ch0");
            var pad = NcTune.InnerControlViewModel.GetInstance(channel, true);
            try
            {
                // Baseline: 10 mm at F600 (600 mm/min, 10 mm/s) takes about 1 s at 100 %.
                double full = RunCuttingMove(channel, 10);
                // The override is set on the channel itself, so the pad only shows it after
                // UIDataUpdate.
                channel.GXXFrp = 50;
                pad.UIDataUpdate();
                Assert.Equal(50.0, pad.GXXFrp);
                Assert.Equal(50.0, Phoenix.GetObject("Phoenix.G.Ch0.GXXFrp"));
                // The shipped maximum (Config/Active/MCChannel_Ch0.xml) is the pad's slider limit and bounds the override.
                Assert.Equal(150.0, pad.MaxGXXFrp);
                // The move goes back by 10 mm. At 50 % it takes about 2 s, hence the check for
                // more than 1.9 s and at least 0.7 s over the full-speed run.
                double half = RunCuttingMove(channel, -10);
                Assert.True(half > 1.9 && half > full + 0.7, "10 mm at F600: " + full + " s at 100%, " + half + " s at 50%");
                // A value above the maximum, set through the pad, ends at the maximum on the
                // channel: 500 becomes 150.
                pad.GXXFrp = 500;
                Assert.Equal(150.0, channel.GXXFrp);
            }
            finally
            {
                // The override is set back to 100, not to a value read before the test.
                channel.GXXFrp = 100;
            }
        }

        [Fact]
        public void WithNeedStartBackHome_ThePadsStartRefusesUntilEveryAxisOfCh0IsHomed()
        {
            // The control pad's start (its simulation; MachiningStartMenuItem.Run holds a WPF dialog type, which Mono
            // cannot compile) makes the home check of the machining start: ModeManager.IsNeedBackHome and IsHomed.
            var channel = (Channel)Phoenix.GetObject("#Ch0");
            var pad = NcTune.InnerControlViewModel.GetInstance(channel, true);
            var homed = channel.Axes.Select(a => a.IsHomed).ToArray();
            bool need = channel.NeedStartBackHome;
            string file = channel.Auto.FilePath;
            var warnings = new ConcurrentQueue<string>();
            // The callback may run on other threads, so the messages go into a concurrent queue.
            Log.LogItemDelegate logged = item => warnings.Enqueue(item.Text);
            Log.LogItemCallBack += logged;
            try
            {
                // No program loaded: a start past the home check stops at the program check.
                channel.Auto.FilePath = null;
                // With only the first axis unhomed, the start must stop at the home check: the
                // home warning is logged and the cancel message is not.
                channel.NeedStartBackHome = true;
                foreach (var axis in channel.Axes)
                    axis.IsHomed = axis != channel.Axes[0];
                pad.EnterSimuCommand.Execute(null);
                Assert.Contains(ResourceService.GetString("NcTune.MotionControl.NeelBackHome"), warnings);
                Assert.DoesNotContain(ResourceService.GetString("NcTune.MotionControl.CancelOperation"), warnings);

                // With every axis homed, the second start passes the home check and the cancel
                // message appears. The first start's warning stays in the queue, so only the new
                // message is asserted.
                channel.Axes[0].IsHomed = true;
                pad.EnterSimuCommand.Execute(null);
                Assert.Contains(ResourceService.GetString("NcTune.MotionControl.CancelOperation"), warnings);
            }
            finally
            {
                Log.LogItemCallBack -= logged;
                channel.Auto.FilePath = file;
                channel.NeedStartBackHome = need;
                for (int i = 0; i < homed.Length; i++)
                    channel.Axes[i].IsHomed = homed[i];
            }
        }

        [Fact]
        public void Ch0sAndItsJogsParameters_AreThereAfterTheyAreSavedAndLoadedAgain()
        {
            var channel = (Channel)Phoenix.GetObject("#Ch0");
            var jog = (Jog)channel["Jog"];
            // The live values are kept so the finally block can put them back after the files are
            // restored.
            double maxGXXFrp = channel.MaxGXXFrp, velocityLow = jog[1].VelocityLow;
            // The parameter files the saves write (restored afterwards): the channel's, its jog's and the jog's axes'.
            var files = new ISerializableObject[] { channel, jog }.Concat(channel.Axes.Select((a, i) => (ISerializableObject)jog[i]))
                .Select(PresistenceService.GetFilePath).ToDictionary(f => f, f => File.Exists(f) ? File.ReadAllBytes(f) : null);
            try
            {
                // The saved values (180, 25) differ from the ones set before loading (120, 15), so
                // the asserts pass only if Load reads the saved files back.
                channel.MaxGXXFrp = 180;
                jog[1].VelocityLow = 25;
                channel.Save = true;
                jog.Save = true;
                channel.MaxGXXFrp = 120;
                jog[1].VelocityLow = 15;
                channel.Load = true;
                jog.Load = true;
                Assert.Equal(180.0, channel.MaxGXXFrp);
                Assert.Equal(25.0, jog[1].VelocityLow);
            }
            finally
            {
                foreach (var file in files)
                {
                    // A null entry marks a file that did not exist before the test, so deleting it
                    // restores that state.
                    if (file.Value == null)
                        File.Delete(file.Key);
                    else
                        File.WriteAllBytes(file.Key, file.Value);
                }
                // Restoring the files does not touch the live objects, so their values are set
                // back separately.
                channel.MaxGXXFrp = maxGXXFrp;
                jog[1].VelocityLow = velocityLow;
            }
        }

        [Fact]
        public void Ch0sSpindle_TakesASpeedWithinTheShippedMaximum()
        {
            // IsType fails the test unless Ch0's spindle is a ServoSpindle.
            var spindle = Assert.IsType<ServoSpindle>(((Channel)Phoenix.GetObject("#Ch0"))["Spindle"]);
            int was = spindle.S;
            try
            {
                // Reading back exactly 1200 shows the speed was taken without being limited.
                spindle.S = 1200;
                Assert.Equal(1200, spindle.S);
            }
            finally
            {
                spindle.S = was;
            }
        }
    }
}
