/*
 * Builds a three-axis NC channel from a Lua table and publishes it as G.Channels, then has
 * TrackControlAdapter create its track definition. The test checks that the published dictionary
 * holds every function the view needs, that it reports the axis count and names, and that a
 * registered load hook fires when the channel's Auto motion loads a program. The order matters:
 * the device is opened and the core settings are written, then the axes are appended before the
 * channel maps them by index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Bravevia.MotionControl;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using Bravevia.Phoenix.MotionControl.Core;
using Xunit;

namespace Bravevia.Phoenix.UI.Controls.Tests
{
    /// <summary>The tool-path view's interface (118) over a channel on the stand-in device.</summary>
    public class TrackControlAdapterTests
    {
        /// <summary>The interface functions TrackControl (116) requires, TrackComponentKey 0 to MaxIndex - 1.</summary>
        private static readonly string[] ViewKeys =
        {
            "GetAreaMax", "GetAreaMin", "GetPostion", "GetPreplse", "GetWorkcoorOrgin", "GetDeviceT", "GetTrackIsIdle",
            "GetIsSimulating", "GetIsChangeAxisIndex", "ResetAxisIndexState", "GetIsLoadFile", "GetLoadFileSize",
            "RegisterAppendCmd", "RegisterAppendTrack", "RegisterLoadFile", "RegisterUnloadFile", "LoadTrack", "ClearTrack",
            "IsIdleState", "GetAxisName", "GetAxesNumber", "GetAxisMaping", "RegisterIsShowLineNumber",
        };

        [Fact]
        public void PublishedDefinitionServesTheViewFromTheFirstChannel()
        {
            NativeDriver.Buses = new string[0][];
            new Device("W4TrackDev").Open();
            // The core settings file goes beside the assembly holding MCC and declares one
            // controller with three axes.
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(typeof(MCC).Assembly.Location), "Core.toc.init"), "Mcc = { NumOfController = 1, NumOfAxis = 3 }");
            // The new axes start after any axes already present, so the channel map below uses
            // their real indexes. For example, with two earlier axes the three new ones land at 2,
            // 3 and 4, and Map becomes '2,3,4'.
            int first = MotionControlCore.Axes.Length;
            foreach (var name in new[] { "W4X", "W4Y", "W4Z" })
                MotionControlCore.Axes[MotionControlCore.Axes.Length] = new PhysicalAxis(name, MotionControlCore.Axes.Length);
            var lua = new LuaNet.NLua();
            lua.DoString(string.Format("W4CH = {{ Type = 'NC', Index = 0, Map = '{0},{1},{2}', Motions = {{ 'Auto', 'Track' }} }}", first, first + 1, first + 2));
            var channel = new Channel("W4CH");
            channel.Initialization(lua, "W4CH");
            var channels = new Channels();
            channels[0] = channel;
            // The channel sits in slot 0 of the collection published as G.Channels, and the
            // adapter serves the view from it.
            Framework.Phoenix.SetObject("G.Channels", channels);

            // Create is given empty settings and null. Its result is read back from the object
            // store under #TrackControlAdapter.TrackDefinition.
            new TrackControlAdapter.TrackControlAdapter().Create(new Dictionary<string, string>(), null);
            var definition = (Dictionary<string, object>)Framework.Phoenix.GetObject("#TrackControlAdapter.TrackDefinition");

            Assert.All(ViewKeys, key => Assert.True(definition.ContainsKey(key), key));
            // The channel maps three axes, so the count comes back as the double 3.0.
            Assert.Equal(3.0, ((Func<double>)definition["GetAxesNumber"])());
            Assert.Equal("W4Y", ((Func<uint, string>)definition["GetAxisName"])(1));
            // Index 3 is one past the last mapped axis and yields an empty string rather than an
            // exception.
            Assert.Equal(string.Empty, ((Func<uint, string>)definition["GetAxisName"])(3));

            // The view's load hook runs when the channel's program is loaded.
            var loaded = new ManualResetEventSlim();
            ((Action<Action>)definition["RegisterLoadFile"])(loaded.Set);
            Assert.False(((Func<bool>)definition["GetIsLoadFile"])());
            var program = Path.Combine(Path.GetTempPath(), "w4-ui-track.nc");
            File.WriteAllText(program, "G01 X10 F1000\nM30\n");
            ((Auto)channel["Auto"]).LoadFile = program;
            // The hook may run on another thread, so the test waits up to 10 s on the event.
            Assert.True(loaded.Wait(10000), "no load");
            Assert.True(((Func<bool>)definition["GetIsLoadFile"])());
        }
    }
}
