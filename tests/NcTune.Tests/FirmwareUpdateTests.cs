/*
 * Initializes the firmware update singleton from the test host's device, builds the view model
 * with an empty channel set, and expects a single LD5S entry that can update. The update command,
 * run with no firmware file chosen, leaves the entry idle, neither updating nor updated.
 */
using Bravevia.Phoenix.MotionControl.Channel;
using NcTune.FirmwareUpdate;
using Xunit;

namespace NcTune.Tests
{
    /// <summary>The firmware update pad's view model over the controllers of the stand-in board (one LD5S).</summary>
    public class FirmwareUpdateTests
    {
        [Fact]
        public void TheBoardsControllersAreListedAndAnUpdateWithoutAFirmwareFileIsRefused()
        {
            TestHost.Start();
            ControllerApp.FirmwareUpdate.Instance.Initialization(TestHost.Device);

            var vm = new FirmwareUpdateViewModel(new Channels(), ControllerApp.FirmwareUpdate.Instance);

            FirmwareUpdateEntity entity = Assert.Single(vm.UpdateCollection);
            Assert.Equal("LD5S", entity.CtrlName);
            Assert.True(entity.CanUpdate);
            entity.UpdateCommand.Execute(null);
            Assert.False(entity.IsUpdating);
            Assert.False(entity.IsUpdated);
            Assert.Equal(UpdateState.Idle, entity.State);
        }
    }
}
