/*
 * Checks that loading a short NC program through the track control adapter streams its tool path,
 * node by node, to a registered append callback until the track reports idle. The test takes the
 * channel and the adapter's definition dictionary by name and registers a callback that decodes
 * each native node into a TrackNode. It then writes a temporary program, loads it, waits first for
 * the load and then for idle, and checks the collected nodes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using Bravevia.Phoenix.MotionControl.Protocol;
using Xunit;

namespace Startup.Tests
{
    public partial class StartupTests
    {
        [Fact]
        public void TheTrackViewsLoadTrack_AppendsTheLoadedProgramsToolPath_EndingAtItsEndPoint()
        {
            var channel = (Channel)Phoenix.GetObject("#Ch0");
            var definition = (Dictionary<string, object>)Phoenix.GetObject("#TrackControlAdapter.TrackDefinition");
            // A thread-safe collection, because LoadTrack runs through Task.Run and the callback
            // can fire off the test thread.
            var nodes = new BlockingCollection<TrackNode>();
            // The node is read as the view's native side reads it, while it is appended.
            ((Action<Func<IntPtr, bool>>)definition["RegisterAppendTrack"])(node => { nodes.Add(new ReadTrackNodeRaisedEventArgs(node).GetNcNode()); return true; });
            // A unique name keeps parallel runs apart, and the finally block removes the file even
            // when a wait fails.
            string file = Path.Combine(Path.GetTempPath(), "track-" + Guid.NewGuid().ToString("N") + ".nc");
            File.WriteAllText(file, "(a comment first)\nG00 X1 Y2\nG01 X3 Y4 F6000\nM30\n");
            try
            {
                channel.Auto.LoadFile = file;
                Assert.True(Task.Run((Action)definition["LoadTrack"]).Wait(10000), "the track did not start");
                // Polls the idle flag for up to 10 s, since LoadTrack can return before the last
                // node is appended.
                Assert.True(SpinWait.SpinUntil(() => ((Func<bool>)definition["GetTrackIsIdle"])(), 10000), "the track did not end");
            }
            finally
            {
                File.Delete(file);
            }
            var track = nodes.ToList();
            Assert.Equal(new[] { 0, 2, 3, 4 }, track.Select(n => n.LineNumber));
            // Masks the flags so that other bits set on the first node don't break the check.
            Assert.Equal(GType.first, track[0].Gtype & GType.first);
            // The M30 node ends where the G01 move ended, at X3 Y4.
            Assert.Equal(new[] { 3.0, 4.0 }, new[] { track[3].Position[0], track[3].Position[1] });
            Assert.Equal(new[] { 1.0, 2.0 }, new[] { track[1].Position[0], track[1].Position[1] });
        }
    }
}
