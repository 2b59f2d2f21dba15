/*
 * Pairs a TaskEngine context with a Read value from the parse engine.
 */
using Bravevia.Phoenix.MotionControl.ParseEngine;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
	public struct ReadFunction
	{
		public TaskEngine Context;

		public Read ReadFunc;
	}
}
