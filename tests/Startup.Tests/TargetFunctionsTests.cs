/*
 * Tests that call target functions in the main Lua state on Ch0 and check where the axes end up or
 * which program lines ran. RunOnCh0 wraps each start: it subscribes to the auto mode's end and
 * line-dispatch events, runs the start action and waits for the end. It then unsubscribes, stops
 * the channel if it is not idle and clears the line range, so the next run starts clean.
 * CallTarget passes its arguments to the named Lua function and returns the function's results.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using Xunit;

namespace Startup.Tests
{
    /// <summary>
    /// The shipped tocs' target functions that NcTune's control pad calls in the main Lua state (plugin.lua), on Ch0.
    /// </summary>
    public partial class StartupTests
    {
        /// <summary>
        /// The Lua function's results come back as an object array; a caller reads the first one,
        /// as ChoseOperationStart's bool.
        /// </summary>
        static object[] CallTarget(string function, params object[] args) => Runtime.Instance.MainLua.CallFunction(function, args);

        /// <summary>Runs work on Ch0 and waits for the run it starts to end; the program lines the run executed.</summary>
        static int[] RunOnCh0(Action start)
        {
            var channel = (Channel)Phoenix.GetObject("#Ch0");
            var ended = new BlockingCollection<bool>();
            var lines = new ConcurrentQueue<int>();
            Action<bool> onEnded = ended.Add;
            // Only blocks with positive numbers are recorded, so dispatches with BlockNum 0 are
            // left out of the returned lines.
            EventHandler<CodeReadArgs> onLine = (s, e) => { if (e.BlockNum > 0) lines.Enqueue(e.BlockNum); };
            channel.Auto.TaskEnded += onEnded;
            channel.Auto.NcCmdDispatch += onLine;
            try
            {
                start();
                // The wait is capped at 20 s; past that the test fails as a run that did not end.
                Assert.True(ended.TryTake(out _, 20000), "the run did not end");
            }
            finally
            {
                channel.Auto.TaskEnded -= onEnded;
                channel.Auto.NcCmdDispatch -= onLine;
                // If the run failed or hung, the channel is stopped and given up to 10 s to go
                // idle, so the next test does not start on a busy channel.
                if (channel.State != ChannelState.Idle)
                {
                    channel.Stop = true;
                    SpinWait.SpinUntil(() => channel.State == ChannelState.Idle, 10000);
                }
                // Clearing the range to 0..0 keeps a selective range set by one test from limiting
                // the next run.
                channel.Auto.TaskInfo.From = channel.Auto.TaskInfo.To = 0;
            }
            // The lines come in dispatch order, e.g. 1, 2, 3 for a three-line file.
            return lines.ToArray();
        }

        [Fact]
        public void BackHome_TakesXYZToTheMachineOrigin_AndTheyCountAsHomed()
        {
            var channel = (Channel)Phoenix.GetObject("#Ch0");
            var axes = channel.Axes.Take(3).ToArray();
            var homed = axes.Select(a => a.IsHomed).ToArray();
            try
            {
                // The axes first move in machine coordinates (G53) to 3, 4, 5, so the return to
                // origin is a real move.
                RunOnCh0(() => { channel.Auto.Code = "G53 G00 X3 Y4 Z5"; channel.Auto.StartCode = true; });
                // The flags are cleared so that only the back-home can set them again.
                foreach (var axis in axes)
                    axis.IsHomed = false;
                RunOnCh0(() => CallTarget("Target.Location.ToORG", channel.Index));
                // The homed flags are waited for, up to 10 s, rather than read at once after the
                // run ends.
                Assert.True(SpinWait.SpinUntil(() => axes.All(a => a.IsHomed), 10000), "the axes are not homed");
                Assert.Equal(new[] { 0.0, 0.0, 0.0 }, axes.Select(a => a.Position));
            }
            finally
            {
                for (int i = 0; i < axes.Length; i++)
                    axes[i].IsHomed = homed[i];
            }
        }

        [Fact]
        public void ThePadsStartButton_RunsTheLoadedProgram_NotTheLastMemoryCode()
        {
            var channel = (Channel)Phoenix.GetObject("#Ch0");
            string file = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N") + ".nc");
            File.WriteAllText(file, "G04 P0.01\nG04 P0.01\nM30\n");
            try
            {
                RunOnCh0(() => { channel.Auto.Code = "G04 P0.01"; channel.Auto.StartCode = true; });
                channel.Auto.LoadFile = file;
                Assert.Equal(new[] { 1, 2, 3 }, RunOnCh0(() => CallTarget("Target.Auto.ProcessStart", channel.Index)));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void BackToFixedPosition_TakesTheAxesToTheMachinesFixedPosition()
        {
            var channel = (Channel)Phoenix.GetObject("#Ch0");
            // The axes move away first, so reaching the fixed position shows the target function
            // moved them.
            RunOnCh0(() => { channel.Auto.Code = "G53 G00 X1 Y1 Z1"; channel.Auto.StartCode = true; });
            RunOnCh0(() => CallTarget("Target.Location.ToFixedPosition", channel.Index));
            // The expected position is read from the Machine.FixedPosition table in the main Lua
            // state and compared exactly.
            var fixedPosition = new[] { "X", "Y", "Z" }.Select(n => Convert.ToDouble(Runtime.Instance.MainLua["Machine.FixedPosition." + n]));
            Assert.Equal(fixedPosition, channel.Axes.Take(3).Select(a => a.Position));
        }

        [Fact]
        public void SelectiveMachiningOfLines2To3_RunsOnlyThose()
        {
            var channel = (Channel)Phoenix.GetObject("#Ch0");
            string file = Path.Combine(Path.GetTempPath(), "chose-" + Guid.NewGuid().ToString("N") + ".nc");
            File.WriteAllText(file, "G04 P0.01\nG04 P0.01\nG04 P0.01\nG04 P0.01\nM30\n");
            try
            {
                channel.Auto.LoadFile = file;
                // As the dialog does: the range into TaskInfo, then the start; true when it started.
                var lines = RunOnCh0(() =>
                {
                    // The range is set inside the start action, so RunOnCh0's finally clears it
                    // again afterwards.
                    channel.Auto.TaskInfo.From = 2;
                    channel.Auto.TaskInfo.To = 3;
                    Assert.True((bool)CallTarget("Target.AdvAuto.ChoseOperationStart", channel.Index)[0]);
                });
                Assert.Equal(new[] { 2, 3 }, lines);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void PageResumeAfterAStop_RunsTheProgramFromTheStoppedLine()
        {
            var channel = (Channel)Phoenix.GetObject("#Ch0");
            string file = Path.Combine(Path.GetTempPath(), "resume-" + Guid.NewGuid().ToString("N") + ".nc");
            File.WriteAllText(file, "G04 P0.01\nG04 P0.01\nG04 P1\nG04 P0.01\nM30\n");
            try
            {
                channel.Auto.LoadFile = file;
                RunOnCh0(() =>
                {
                    channel.Auto.Start = true;
                    Assert.True(SpinWait.SpinUntil(() => channel.State == ChannelState.Running && channel.Auto.Statistics.CurrentLineNo == 3, 10000), "the run did not reach line 3");
                    // The stop ends the run, which fires TaskEnded, so RunOnCh0 stops waiting.
                    channel.Stop = true;
                });
                // A stop mid-run is recorded as an abnormal end.
                Assert.False(channel.Auto.IsStoppedNormal);
                Assert.Equal(new[] { 3, 4, 5 }, RunOnCh0(() => CallTarget("Target.Auto.PageResume", channel.Index)));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
