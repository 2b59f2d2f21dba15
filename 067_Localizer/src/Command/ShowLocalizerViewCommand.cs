/*
 * Brings an open localizer view to the front if the workbench already holds one, and otherwise
 * opens a new one, so this command never adds a second view while one is open. A lazily created
 * static instance is exposed for reuse.
 */
using System;
using System.Linq;
using System.Windows.Input;

using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;
using Localizer.View;

namespace Localizer.Command
{
    public class ShowLocalizerViewCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => true;

        private static ShowLocalizerViewCommand instance = null;
        public static ShowLocalizerViewCommand Instance => (instance ?? (instance = new ShowLocalizerViewCommand()));

        public void Execute(object parameter)
        {
            // ToArray takes a snapshot of the view collection before it is scanned.
            foreach (var viewContent in SD.Workbench.ViewContentCollection.ToArray())
            {
                if (viewContent is LocalizerViewContent)
                {
                    viewContent.WorkbenchWindow.SelectWindow();
                    return;
                }
            }

            SD.Workbench.ShowView(new LocalizerViewContent());
        }
    }
}
