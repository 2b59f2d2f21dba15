/*
 * Menu command that opens the log view in the workbench. If a log view is already open, it brings
 * that one to the front instead of adding a second.
 */
using System.Linq;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;

namespace Log.AddIn
{
    public class LogMenuCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            // ToArray iterates a copy of the open views rather than the live collection.
            foreach (IViewContent viewcontent in SD.Workbench.ViewContentCollection.ToArray())
            {
                if (viewcontent is LogViewContent)
                {
                    viewcontent.WorkbenchWindow.SelectWindow();
                    return;
                }
            }
            SD.Workbench.ShowView(new LogViewContent());
        }

    }
}
