using ICSharpCode.Core;
using Bravevia.Phoenix.Framework;

namespace NcTune
{
    public class PortMenuItem : AbstractMenuCommand
    {
        public override void Run()
        {
            // Does nothing when no PortPad is registered with the workbench.
            var descriptor = ICSharpCode.SharpDevelop.SD.Workbench.GetPad(typeof(PortPad));

            if (descriptor != null)
                descriptor.BringPadToFront();
        }
    }
}
