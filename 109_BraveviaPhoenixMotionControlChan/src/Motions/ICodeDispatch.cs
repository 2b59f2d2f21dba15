/*
 * Contract for a source that announces NC commands through NcCmdDispatch, with CodeReadArgs.
 */
using System;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
	public interface ICodeDispatch
	{
		event EventHandler<CodeReadArgs> NcCmdDispatch;
	}
}
