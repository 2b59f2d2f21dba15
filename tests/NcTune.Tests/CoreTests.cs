/*
 * Tests the NcTune core helpers that work through Phoenix's global object store. Registering
 * G.Channels drives ChannelManager. The first test expects it to pick the first channel and to
 * raise both its event-args event and its old/new pair event on a switch. After the channel set is
 * registered again, the current channel should be the one with the same index, and choosing the
 * current channel again should raise nothing. The mode test checks ModeManager's per-index manual
 * flag and expects a running channel or null to refuse a change. The last test reads and writes a
 * registered object's members through '#' paths, with defaults.
 */
using System.Collections.Generic;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel;
using NcTune.Delegate;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NcTune.Tests
{
    /// <summary>The NcTune core: the current channel, mode changes and the Phoenix access of the add-ins.</summary>
    public class CoreTests
    {
        /// <summary>
        /// Each channel's Index is its position, which lets the re-registered set map the current
        /// channel (index 1) to again[1].
        /// </summary>
        static Channels MakeChannels(params string[] names)
        {
            var channels = new Channels();
            for (int i = 0; i < names.Length; i++)
                channels[i] = new Channel(names[i]) { Index = i };
            return channels;
        }

        [Fact]
        public void ChannelManagerFollowsAChannelChangeAndANewChannelSet()
        {
            Channels channels = MakeChannels("C0", "C1");
            Phoenix.SetObject("G.Channels", channels);
            Assert.Same(channels[0], ChannelManager.CurrentChannel);
            var changes = new List<ChannelChangedEventArgs>();
            var pairs = new List<Channel[]>();
            ChannelManager.CurrentChannelChanged += (s, e) => changes.Add(e);
            ChannelManager.ChannelChangedEventHandler += (o, n) => pairs.Add(new[] { o, n });

            Assert.Same(channels, ChannelManager.Channels);

            ChannelManager.CurrentChannel = channels[1];
            Assert.Same(channels[1], ChannelManager.CurrentChannel);
            Assert.Single(changes);
            Assert.Same(channels[0], changes[0].OldChannel);
            Assert.Same(channels[1], changes[0].NewChannel);
            Assert.Same(channels[1], pairs[0][1]);

            // The channels are configured again: the current channel follows to the new set's channel of its index.
            Channels again = MakeChannels("C0", "C1");
            Phoenix.SetObject("G.Channels", again);
            Assert.Same(again[1], ChannelManager.CurrentChannel);
            Assert.Equal(2, changes.Count);
            Assert.Same(channels[1], changes[1].OldChannel);
            Assert.Same(again[1], changes[1].NewChannel);

            // Choosing the current channel again is no change.
            ChannelManager.CurrentChannel = again[1];
            Assert.Equal(2, changes.Count);
        }

        [Fact]
        public void ModeManagerChangesModesOnlyWhereTheChannelAllows()
        {
            var channel = new Channel("M0") { Index = 3 };
            Assert.True(ModeManager.ToJog(channel));
            Assert.Equal(Modes.Jog, channel.Mode);

            // Slot 3 of the flag array matches the channel's Index 3; with flag 2 the test expects
            // ToManual to choose Inc.
            ModeManager.ManualFlag[3] = 2;
            Assert.True(ModeManager.ToManual(channel));
            Assert.Equal(Modes.Inc, channel.Mode);

            var running = new RunningChannel();
            // A channel in the Running state is expected to refuse the jog and still report Auto.
            Assert.False(ModeManager.ToJog(running));
            Assert.Equal(Modes.Auto, running.Mode);
            Assert.False(ModeManager.ToHome(null));
        }

        /// <summary>A channel that runs a program: it refuses mode changes.</summary>
        class RunningChannel : Channel
        {
            public RunningChannel() : base("R0")
            {
                // Setting the state in the constructor makes the channel count as running before
                // any mode call.
                State = ChannelState.Running;
            }
        }

        public class Values
        {
            public int Count { get; set; }
            public string Text { get; set; }
        }

        [Fact]
        public void PhoenixDelegateFallsBackToTheDefaultAndReportsFailedWrites()
        {
            Phoenix.SetObject("G.NcTuneValues", new Values { Count = 3 });

            // The int member 3 is read as 3.0 and, with a default, as true for bool.
            Assert.Equal(3.0, PhoenixDelegate.Get<double>("#NcTuneValues.Count"));
            Assert.True(PhoenixDelegate.Get<bool>("#NcTuneValues.Count", false));
            // A missing member and a string that is not an int both return the given default
            // instead of failing.
            Assert.Equal(7, PhoenixDelegate.Get<int>("#NcTuneValues.Missing", 7));
            Assert.Equal(5, PhoenixDelegate.Get<int>("#NcTuneValues.Text", 5));

            Assert.True(PhoenixDelegate.Set("#NcTuneValues.Text", "x"));
            Assert.Equal("x", PhoenixDelegate.Get<string>("#NcTuneValues.Text"));
            // A write to a missing member reports false rather than throwing.
            Assert.False(PhoenixDelegate.Set("#NcTuneValues.Missing", 1));
        }
    }
}
