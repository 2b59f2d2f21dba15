/*
 * Tests of the operator pads' view models against the started program's channel Ch0: the control
 * pad's spindle override and refresh, the ports pad's valve switch toggling an output bit, and the
 * work-coordinate grid's axis columns. Each test that changes machine state puts it back in
 * finally, because all tests in the collection share one started program.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Bravevia.Phoenix.DeviceManager;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Core.Spindle;
using Xunit;

namespace Startup.Tests
{
    /// <summary>The NcTune pads on the shipped machine: the control pad's spindle, the ports pad's valve switch, the axes' columns.</summary>
    public partial class StartupTests
    {
        [Fact]
        public void TheControlPadsUpdate_ReadsCh0sSpindle_AndItsOverrideReachesTheSpindle()
        {
            var channel = (Channel)Phoenix.GetObject("#Ch0");
            var spindle = Assert.IsType<ServoSpindle>(channel["Spindle"]);
            var pad = NcTune.InnerControlViewModel.GetInstance(channel, true);
            // The spindle's override is saved here and restored in finally, so later tests see the
            // same spindle.
            int was = spindle.SR;
            try
            {
                // Writing the pad's property reaches the spindle at once. The other direction,
                // spindle to pad, only shows after UIDataUpdate, which is why the update is called
                // after spindle.SR is set directly.
                pad.SpindleSR = 80;
                Assert.Equal(80, spindle.SR);
                spindle.SR = 120;
                pad.UIDataUpdate();
                // The pad holds the override as a double, so the int 120 read from the spindle is
                // compared as 120.0.
                Assert.Equal(120.0, pad.SpindleSR);
                Assert.Equal(spindle.SA, pad.SpindleSA);
                // SpindleSpeed holds a path, not a value: resolving it through Phoenix.GetObject
                // must give the spindle's S.
                Assert.Equal(spindle.S, Phoenix.GetObject(pad.SpindleSpeed));
                // The update goes on past the spindle to the tool number.
                Assert.Equal(((Tools)channel["Tools"]).Index, pad.CurrentToolNumber);
            }
            finally
            {
                spindle.SR = was;
            }
        }

        [Fact]
        public void ThePortsPadsValveSwitch_SetsTheOutput_AndItReadsBack()
        {
            var manager = (BitPortManager)Phoenix.GetObject("Phoenix.G.BitPortManager");
            // Single() fails the test unless the device manager's topology holds exactly one
            // controller.
            var controller = ((DeviceManager)Phoenix.GetObject("#DeviceManager")).Topology.Values.Single();
            // The entity wraps the output port named by the controller's FnapName plus ".Y01", the
            // same bit the controller's GetBitPort("Y01") reads.
            var y01 = new NcTune.PortEntity(manager.OutBitPorts[controller.FnapName + ".Y01"]);
            // The pad's constructor builds its WPF collection view (no WPF under Mono); the switch needs only the selection.
            var pad = (NcTune.PortViewModel)FormatterServices.GetUninitializedObject(typeof(NcTune.PortViewModel));
            // The valve switch acts on the selected entities, so this list is all the pad needs.
            pad.SelectedItems = new List<NcTune.PortEntity> { y01 };
            try
            {
                pad.ValveSwitch = true;
                Assert.True(y01.Value);
                Assert.True(controller.GetBitPort("Y01").Value);
                // Each set of ValveSwitch toggles the selected outputs rather than storing the
                // value: the first true turns Y01 on, the second turns it off.
                pad.ValveSwitch = true;
                Assert.False(y01.Value);
            }
            finally
            {
                // Y01 is forced off here in case an assertion ended the test between the two
                // toggles.
                controller.GetBitPort("Y01").Value = false;
            }
        }

        [Fact]
        public void TheWorkCoordinateGrid_ListsTheMachinesAxes()
        {
            var channel = (Channel)Phoenix.GetObject("#Ch0");
            // The first work-coordinate row's offset columns are keyed by the channel's axis names
            // in order, the spindle axis S included.
            Assert.Equal(new[] { "X", "Y", "Z", "S" }, new NcTune.WorkCoorDataContext(channel).WorkCoorOffsetList[0].OffsetDics.Keys);
        }
    }
}
