/*
 * Menu command that selects the window of the first open StartPageViewContent and opens a new
 * start page only when none is open, so repeated clicks don't stack copies.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;

namespace NcTune
{
    /// <summary>
    /// startPage MenuItem
    /// </summary>
    public class StartPageMenuItem : AbstractMenuCommand
    {
        public override void Run()
        {
            foreach (IViewContent item in SD.Workbench.ViewContentCollection)
            {
                if (item is StartPageViewContent)
                {
                    item.WorkbenchWindow.SelectWindow();
                    return;
                }
            }
            SD.Workbench.ShowView(new StartPageViewContent());
        }
    }
}
