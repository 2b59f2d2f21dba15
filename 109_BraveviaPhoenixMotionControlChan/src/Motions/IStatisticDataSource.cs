/*
 * Internal contract that supplies the channel's axis list and its machine coordinate offsets.
 */
using System.Collections.Generic;
using Bravevia.Phoenix.MotionControl.Core;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
	internal interface IStatisticDataSource
	{
		IList<Axis> GetChannelAxisInfo();

		IList<double> GetMachineCoorOffset();
	}
}
