/*
 * Defines a PhoenixBus controller with no bit ports: emulation and bit-port lookups throw, while
 * offset lookups return -1.
 */
using Device;
using System;

namespace Bravevia.MotionControl
{
	/// <summary>
	/// Both attributes name this same class, so either model code resolves to WH201.
	/// </summary>
	[ControllerSubClassAttribute("WH201A", "Panel.dll", "Bravevia.MotionControl.WH201", ControllerType.Unknown, "键盘板", "KeyBoard", false)]
	[ControllerSubClassAttribute("WH201C", "Panel.dll", "Bravevia.MotionControl.WH201", ControllerType.Unknown, "键盘板", "KeyBoard", false)]
	public class WH201 : Controller
	{
		private const string INMAP_CIPHER = "..";
		private const string OUTMAP_CIPHER = "....";

		public WH201(PhoenixBus bus, string name, int CtrlNum)
			: base(bus, name, CtrlNum, false)
		{
		}

		/// <summary>
		/// Throws for any port name and puts that name in the message.
		/// </summary>
		public override void SetPortEmulate(string port, EMULATE_STATE emulate) { throw new ArgumentException("设置" + port + "失败，没有Bit口"); }
		public override BitPort GetBitPort(string port) { throw new ArgumentException("设置" + port + "失败，没有Bit口"); }
		/// <summary>
		/// Returns -1 for every name without throwing, unlike the two methods above.
		/// </summary>
		public override int GetPortOffset(string portName) { return -1; }
	}
}
