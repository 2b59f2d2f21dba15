using System.ComponentModel;
using System.Linq;
using System.Threading;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Core;
using NcTune.QEC;
using Xunit;

namespace NcTune.Tests
{
    /// <summary>The circle-test pad's view model over a channel with the QEC component, on the stand-in core.</summary>
    public class QECTests
    {
        [Fact]
        public void TheCircleTestRunsOnTheChannelAndTheViewShowsRoundnessAndQuadrantErrors()
        {
            MCChannel channel = TestHost.Channel("Q1", "Motions = { 'Auto', 'WorkCoor' }");
            Bravevia.Phoenix.Framework.Phoenix.SetObject("G.Q1", channel);
            var qec = new Bravevia.Phoenix.MotionControl.QEC.QEC("QEC");
            channel.Add(qec, "QEC");
            qec.Study.SetOpt(0, 1);
            Axis x = channel.Axes[0], y = channel.Axes[1];
            MotionControlCore.MCC.SetPosition(x.Index, 1);
            MotionControlCore.MCC.SetPosition(y.Index, 2);
            int ended = 0;
            channel.Auto.TaskEndedEx += t => ended++;
            var vm = new InnerQECDebugViewModel(channel);

            // The test starts from the ready channel, in its automatic mode, about the current work position.
            Assert.True(vm.StartTestCommand.CanExecute(null));
            vm.StartTestCommand.Execute(null);
            Assert.True(qec.Adjust.IsTesting);
            Assert.Equal("Auto", channel.Mode);
            Assert.False(string.IsNullOrEmpty(channel.Auto.TaskInfo.Code));
            // The axes run the circle (radius 5 at 3000 mm/min, two turns about the start); the pad takes the data on the first idle tick after the program has ended.
            for (int i = 0; i < 400 && !vm.IsFinished; i++)
            {
                Thread.Sleep(20);
                TestHost.IdleTick();
            }
            channel.Remove(qec);

            Assert.True(vm.IsFinished);
            Assert.Equal(1, ended);
            Assert.False(qec.Adjust.IsTesting);
            // The sampled feedback lies on the circle: no roundness error, the radial errors (um) all but zero.
            Assert.Equal(0, vm.Roundness, 6);
            Assert.NotEmpty(vm.CircleErrs);
            Assert.Equal(0, vm.CircleErrs.Values.Max() - vm.CircleErrs.Values.Min(), 3);
        }

        [Fact]
        public void TheStudyPadRemovesTheQuadrantErrorRowSelectedInItsGrid()
        {
            MCChannel channel = TestHost.Channel("Q2", "Motions = { 'Auto', 'WorkCoor' }");
            var qec = new Bravevia.Phoenix.MotionControl.QEC.QEC("QEC2");
            channel.Add(qec, "QEC");
            qec.Study.SetRecordFilePath(qec.QecDataPath);
            qec.Study.SetRecordErrorFilePath(qec.ErrorDataPath);
            // Mono cannot marshal the record's DateTime into the error file; the row is kept in the study's list all the same.
            try { qec.Study.SaveCurParamGroup(5, 3000, new Bravevia.Phoenix.MotionControl.QEC.QECParamGroup[4], new double[4]); }
            catch (System.Runtime.InteropServices.MarshalDirectiveException) { }
            var vm = new InnerQECStudyViewModel(channel);
            channel.Remove(qec);

            // The grid writes its selection back through the view model's properties, as its two-way bindings do.
            var grid = TypeDescriptor.GetProperties(vm);
            grid["SelectedIndex"].SetValue(vm, 0);
            grid["SelectedItem"].SetValue(vm, vm.QECErrorList[0]);
            vm.RemoveQuandrantErrorCommand.Execute(null);
            Assert.Empty(vm.QECErrorList);
        }
    }
}
