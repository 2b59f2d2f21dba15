/*
 * A menu command that sets Reconnect on both the DeviceManager and the MCC. It is enabled only
 * while the device manager reports that it is offline, and it never shows as checked.
 */
using ICSharpCode.Core;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.DeviceManager;
using Bravevia.Phoenix.MotionControl.Core;
namespace NcTune
{
	public class ReconnectControllerMenuItem : AbstractCheckableMenuCommand
	{
        private DeviceManager deviceManager;
        private MCC mcc;
		public ReconnectControllerMenuItem( )
		{
            deviceManager = Phoenix.GetObject("Phoenix.G.DeviceManager") as DeviceManager;
            mcc = MotionControlCore.MCC;

            // Construction throws when the DeviceManager object is missing or of another type, so
            // this menu item cannot exist without one; mcc is not checked the same way.
            if(deviceManager == null)
            {
                throw new System.NullReferenceException("Phoenix.G.DeviceManager为nil");
            }
		}
		
		public override bool IsChecked {
			get {
				return false;
			}
		}
		
		public override bool IsEnabled {
			get {
				return !deviceManager.IsOnline;
			}
		}
		
		public override void Run()
		{
			deviceManager.Reconnect = true;
            mcc.Reconnect = true;
		}
	}
}
