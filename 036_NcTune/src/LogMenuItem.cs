/*
 * Menu command that brings the log pad to the front when the workbench has one.
 */
namespace NcTune
{
	using ICSharpCode.Core;
	using ICSharpCode.SharpDevelop;
	using ICSharpCode.SharpDevelop.Workbench;

	public class LogMenuItem : AbstractMenuCommand
	{
		public override void Run()
		{
			PadDescriptor pad = SD.Workbench.GetPad(typeof(LogPad));
			if (pad != null)
			{
				pad.BringPadToFront();
			}
		}
	}
}
