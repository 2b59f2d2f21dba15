/*
 * Running the menu command only calls DoNothing on the shared view model singleton, which creates
 * that singleton on first use.
 */
using ICSharpCode.Core;

namespace NcConfig
{
    public class WiringDiagramCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            WiringDiagramViewModel.Instance.DoNothing();
        }
    }
}
