/*
 * Brings the registered GroupParameterPad to the front of the workbench when this menu command
 * runs.
 */
namespace NcTune
{
    public class GroupParameterMenuItem : ICSharpCode.Core.AbstractMenuCommand
    {
        public override void Run()
        {
            var pad = ICSharpCode.SharpDevelop.SD.Workbench.GetPad(typeof(GroupParameterPad));
            pad.BringPadToFront();
        }
    }
}
