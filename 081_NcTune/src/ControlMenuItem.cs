/*
 * Menu command that brings every workbench pad whose class is NcTune.ControlPad to the front.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;
using System.Windows.Forms;

namespace NcTune
{
	public class ControlMenuItem : AbstractMenuCommand
	{
		public override void Run()
		{
			foreach (PadDescriptor padContent in SD.Workbench.PadContentCollection)
			{
				// The pad is matched by its registered class name string.
				if (padContent.Class == "NcTune.ControlPad")
				{
					padContent.BringPadToFront();
				}
			}
		}
	}
}
