/*
 * Menu command that opens the localizer document in the workbench, or brings an already open one
 * to the front instead of adding a second.
 */
using ICSharpCode.Core;
using System.Linq;
using ICSharpCode.SharpDevelop;
using Localizer.View;

namespace Localizer
{
    internal class LocalizerCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            var workbench = SD.Workbench;
            foreach (var v in workbench.ViewContentCollection.ToArray())
            {
                if (v is LocalizerViewContent)
                {
                    v.WorkbenchWindow.SelectWindow();
                    return;
                }
            }
            // Reached only when no open view content is a LocalizerViewContent.
            workbench.ShowView(new LocalizerViewContent());
        }

        public override bool IsEnabled { get; set; } = true;
    }
}
