/*
 * Three ints kept in their declared order by sequential layout, pack 8.
 */
using System.Runtime.InteropServices;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct Analog
	{
		public int Offset;

		public int Length;

		public int Value;
	}
}
