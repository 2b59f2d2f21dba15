using System.Collections.Concurrent;
using System.IO;
using Bravevia.Phoenix.MotionControl.Channel;
using Xunit;

namespace NcTune.Tests
{
    /// <summary>NcTune.dll's Machining menu on the current channel, an MC channel of the stand-in board running a program.</summary>
    public class MachiningMenuTests
    {
        [Fact]
        public void ThePauseAndStopMenusActOnTheCurrentChannelsRun()
        {
            MCChannel channel = TestHost.Channel("M1", "Motions = { 'Auto' }");
            var pause = new MachiningPauseMenuItem();
            var stop = new MachiningStopMenuItem();
            var states = new BlockingCollection<ChannelState>();
            channel.StateChanged += (s, e) => states.Add(e.NewValue);
            ChannelState state;

            string file = Path.Combine(Path.GetTempPath(), "nctune-" + System.Guid.NewGuid().ToString("N") + ".nc");
            File.WriteAllText(file, "G04 P20\nM30\n");
            channel.Auto.LoadFile = file;
            Assert.False(pause.IsEnabled);
            Assert.False(stop.IsEnabled);
            channel.Auto.Start = true;
            Assert.True(states.TryTake(out state, 10000) && state == ChannelState.Running);

            Assert.True(pause.IsEnabled);
            pause.Run();
            Assert.True(states.TryTake(out state, 10000) && state == ChannelState.Paused);
            Assert.False(pause.IsEnabled);
            Assert.True(stop.IsEnabled);
            stop.Run();
            Assert.True(states.TryTake(out state, 10000) && state == ChannelState.Idle);
            Assert.False(channel.Auto.IsStoppedNormal);
            channel.Dispose();
            File.Delete(file);
        }
    }
}
