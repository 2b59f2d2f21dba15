using System;
using System.Threading;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Core;
using NcTune.DrillTap;
using Xunit;

namespace NcTune.Tests
{
    /// <summary>The rigid-tapping debug pad's view model over a channel with a spindle-to-feed-axis pair on the stand-in board.</summary>
    public class DrillTapTests
    {
        [Fact]
        public void TheTappingTestRunsItsCycleThroughTheChannelAndTheViewShowsTheSpindlePulses()
        {
            MCChannel channel = TestHost.Channel("D1", "Motions = { 'Auto', 'Increase', 'DrillTap' }, DrillTap = { Map = '1:0' }");
            ControllerApp.MonitorEx.Instance.Initialization(TestHost.Manager);
            // Start is the test-only WpfShim's (an application whose dispatcher runs posted work): the build references WPF's.
            var app = (System.Windows.Application)typeof(System.Windows.Application).GetMethod("Start").Invoke(null, null);
            try
            {
                var finished = new AutoResetEvent(false);
                int ended = 0;
                channel.Auto.TaskEndedEx += t => ended++;
                var vm = new InnerDrillTapViewModel(channel);
                vm.DrillTapDebugFinished += () => finished.Set();
                // The first feed axis is picked and the view is told to redraw once the dispatcher runs it (work posted
                // after it runs after it); that redraw may come before this test listens, so its signal is cleared.
                Assert.Equal("X", vm.CurrentAxisName);
                var drained = new ManualResetEventSlim();
                app.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new Action(drained.Set));
                Assert.True(drained.Wait(5000));
                finished.Reset();
                vm.Enter();

                Assert.True(vm.DoingDebugCommand.CanExecute(null));
                vm.DoingDebugCommand.Execute(null);
                Assert.Equal("G91 G84 Z-10 R0 P500 F2000 S2000 K1 ", channel.Auto.Code);
                Assert.Equal(MotionMode.Pos, channel.Axes[1].MotionMode);
                // The cycle ends on the channel, the test state returns to normal and the curves are handed to the view.
                Assert.True(finished.WaitOne(10000));
                for (int i = 0; i < 100 && (ended == 0 || vm.InterruptCommand.CanExecute(null)); i++)
                    Thread.Sleep(50);
                Assert.Equal(1, ended);
                Assert.True(vm.DoingDebugCommand.CanExecute(null));
                Assert.False(vm.InterruptCommand.CanExecute(null));
                Assert.False(ControllerApp.MonitorEx.Instance.IsBusy);

                // The spindle's pulses since the test began, as the controller reports its feedback and command.
                Axis spindle = channel.Axes[1];
                MotionControlCore.MCC.SetPosition(spindle.Index, spindle.MachinePosition + 360 * spindle.PerPulse);
                TestHost.IdleTick();
                vm.Leave();
                Assert.Equal("Y", vm.SpindleEntities[0].Name);
                Assert.Equal(360, vm.SpindleEntities[0].FeedPulse);
                Assert.Equal(360, vm.SpindleEntities[0].SendPulse);
            }
            finally
            {
                app.Shutdown();
            }
        }

        [Fact]
        public void AChannelWithoutSpindlePairsTakesTheJogWithoutFailing()
        {
            MCChannel channel = TestHost.Channel("D2", "Motions = { 'Auto', 'Increase', 'DrillTap' }, DrillTap = { Map = '' }");
            var vm = new InnerDrillTapViewModel(channel);
            Assert.True(vm.RotaxClockwiseCommand.CanExecute(null));
            vm.RotaxClockwiseCommand.Execute(null);
            Assert.Equal("Inc", channel.Mode);
        }
    }
}
