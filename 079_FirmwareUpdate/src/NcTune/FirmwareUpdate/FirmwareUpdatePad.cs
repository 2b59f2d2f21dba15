/*
 * Workbench pad that creates its FirmwareUpdateView on first access to Control, passing the shared
 * channels, and returns that same view on every later access.
 */
namespace NcTune.FirmwareUpdate
{
    using ControllerApp;
    using ICSharpCode.SharpDevelop.Workbench;
    using NcTune.Delegate;

    public class FirmwareUpdatePad : AbstractPadContent
    {
        private Channels channels = ChannelManager.Channels;
        private FirmwareUpdateView view;
        public override object Control
        {
            get
            {
                if (this.view == null)
                {
                    this.view = new FirmwareUpdateView(this.channels);
                }
                return this.view;
            }
        }
    }
}
