/*
 * Menu command that brings the workbench's ParameterPad to the front.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;

namespace NcTune
{
    public class ParameterMenuItem : AbstractMenuCommand
    {
        public override void Run()
        {
            SD.Workbench.GetPad(typeof(ParameterPad)).BringPadToFront();
        }
    }
}
