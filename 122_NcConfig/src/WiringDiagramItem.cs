/*
 * Opens the wiring diagram view: an already open WiringDiagramView window is brought to the front,
 * otherwise a new one is shown, so this command never opens a second one.
 */
using System.Linq;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;

namespace NcConfig
{
    class WiringDiagramItem : SimpleCommand
    {
        public override void Execute(object parameter)
        {
            foreach (IViewContent viewContent in SD.Workbench.ViewContentCollection.ToArray())
            {
                if (viewContent is WiringDiagramView)
                {
                    viewContent.WorkbenchWindow.SelectWindow();
                    return;
                }
            }
            SD.Workbench.ShowView(new WiringDiagramView());
        }
    }
}
