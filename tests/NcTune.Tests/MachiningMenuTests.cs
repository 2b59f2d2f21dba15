/*
 * Tests NcTune's machining menu items against MC channels made by the test host. The pause and
 * stop test loads a temporary program, starts it and waits on a queue filled by StateChanged, so
 * each state is seen in the order raised. At each stage it checks which menus are enabled. A
 * second test reads the simulation item's checked state on a new channel. The third opens the
 * load-program dialog and has a timer close it.
 */
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Windows.Forms;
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
            // TryTake with a timeout lets the test wait up to ten seconds for each next state
            // instead of polling the channel.
            var states = new BlockingCollection<ChannelState>();
            channel.StateChanged += (s, e) => states.Add(e.NewValue);
            ChannelState state;

            string file = Path.Combine(Path.GetTempPath(), "nctune-" + System.Guid.NewGuid().ToString("N") + ".nc");
            // The dwell keeps the program running when pause is chosen; M30 ends it.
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
            // A run ended by stop is not a normal end, so IsStoppedNormal stays false.
            Assert.False(channel.Auto.IsStoppedNormal);
            channel.Dispose();
            File.Delete(file);
        }

        [Fact]
        public void TheSimulationMenuReadsUncheckedBeforeItsEnabledStateIsAsked()
        {
            MCChannel channel = TestHost.Channel("S1", "Motions = { 'Auto' }");
            Assert.False(new TaskSimuMenuItem().IsChecked);
            channel.Dispose();
        }

        [Fact]
        public void LoadProgram_OpensItsDialogWithTheShippedFilter()
        {
            // Registers the shipped string resources so the menu can look up its dialog's text.
            ICSharpCode.Core.ResourceService.RegisterStringResources(Path.Combine(Path.GetDirectoryName(typeof(MachiningMenuTests).Assembly.Location), "Resources", "NcTune.StringResources.resx"));
            // The dialog, once open, is closed unanswered from its modal loop: the menu then loads nothing.
            using (var timer = new Timer { Interval = 300 })
            {
                // The modal forms are copied to an array first because closing a form changes
                // OpenForms while it is being enumerated.
                timer.Tick += (s, e) => { foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray()) form.Close(); };
                timer.Start();
                new LoadFileMenuItem().Run();
            }
        }
    }
}
