/*
 * Collector contract: Initialize binds an Auto and a recorder callback, and ProcessCode takes a
 * raw code pointer.
 */
using System;
using System.Collections.Generic;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
	public interface ICollector
	{
		void Initialize(Auto auto, Action<string, IList<KeyValuePair<string, object>>> recorder);

		void ProcessCode(IntPtr codePtr);
	}
}
