/*
 * A menu command that asks the bus ServoManager to connect; it is enabled only while the driver
 * reports no connection, and it never shows as checked.
 */
using ICSharpCode.Core;
using Bravevia.Phoenix.MotionControl.BusServo;

namespace NcTune
{
	public class ReconnectBusServoMenuItem : AbstractCheckableMenuCommand
	{
        private ServoManager servoManager;
		public ReconnectBusServoMenuItem( )
		{
            // Captured once here; IsEnabled reads its connection state each time it is queried.
            servoManager = Bravevia.Phoenix.MotionControl.BusServo.BusServo.Servos;
        }

		public override bool IsChecked {
			get {
				return false;
			}
		}
		
		public override bool IsEnabled {
			get {
				return !servoManager.IsDriverConnected;
			}
		}
		
		public override void Run()
		{
			servoManager.Connect = true;
		}
	}
}
