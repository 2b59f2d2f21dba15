/*
 * Menu command for the firmware-update pad. It is enabled only when the shared channel collection
 * exists and every channel reports Idle; with no channels at all it is enabled. Running it walks
 * the workbench's pads and brings to the front each pad whose class name matches the
 * firmware-update pad.
 */
namespace NcTune.FirmwareUpdate
{
    using ControllerApp;
    using ICSharpCode.Core;
    using ICSharpCode.SharpDevelop;
    using NcTune.Delegate;
    using Bravevia.MotionControl;

    public class FirmwareUpdateMenuItem : AbstractCheckableMenuCommand
    {
        private Channels channels = ChannelManager.Channels;

        public override bool IsEnabled
        {
            get
            {
                if(this.channels==null)
                {
                    return false;
                }
                for (int i = 0; i < this.channels.Count; i++)
                {
                    if(this.channels[i].State!=ChannelState.Idle)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public override void Run()
        {
            foreach (var pad in ICSharpCode.SharpDevelop.SD.Workbench.PadContentCollection)
            {
                // Pads are matched by their class name string, so renaming or moving
                // FirmwareUpdatePad also needs this literal changed.
                if (pad.Class == "NcTune.FirmwareUpdate.FirmwareUpdatePad")
                {
                    pad.BringPadToFront();
                }
            }
        }
    }
}
