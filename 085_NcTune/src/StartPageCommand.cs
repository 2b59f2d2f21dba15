/*
 * Command that applies the start-page font size from its codon's add-in when it is built, and
 * shows the start page once the docking manager has loaded.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.NcAdapter;
using ICSharpCode.SharpDevelop.Workbench;
using System.Windows;

namespace NcTune
{
    /// <summary>
    /// StartPageCommand
    /// </summary>
    public class StartPageCommand:NcTuneSimpleCommand
    {
        public StartPageCommand(Codon codon):base(codon)
        {
            StartPage.StartPageUIManager.GetStartPageFontSizeByCodon(codon);
        }

        /// <summary>
        /// Execute only subscribes to DockingManager.Loaded. The handler selects an already open
        /// StartPageViewContent, or opens a new one if none exists. Each call adds another
        /// subscription.
        /// </summary>
        public override void Execute(object parameter)
        {
            (((SD.Workbench.MainWindow) as WpfWorkbench).WorkbenchLayout as AvalonDockLayout).DockingManager.Loaded += (o, e) =>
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
            };
        }
    }
}
