/*
 * Brings the tool compensation pad to the front by checking each pad in the workbench for the
 * class-name string "NcTune.ToolCompensationsPad".
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;

namespace NcTune
{
    public class ToolCompensationsMenuItem : AbstractMenuCommand
    {
        public override void Run()
        {
            foreach (PadDescriptor padDescriptor in SD.Workbench.PadContentCollection)
            {
                if (padDescriptor.Class == "NcTune.ToolCompensationsPad")
                {
                    padDescriptor.BringPadToFront();
                }
            }
        }
    }
}
