/*
 * Clears the group parameter search: it empties the search text and selection, then either
 * reselects when no earlier search text is recorded or re-runs the search under the current tag,
 * keeping the recorded text and tag in step with what is shown.
 */
using System;
using System.Text;
using System.Windows.Input;
using Bravevia.Phoenix.LogService;
using ICSharpCode.Core;

namespace NcTune {
    public class GroupCancleCommand: ICommand {
        GroupParameterViewModel pv;
        public GroupCancleCommand(GroupParameterViewModel pv) {
            this.pv = pv;
        }

        public event EventHandler CanExecuteChanged {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter) {
            return true;
        }

        public void Execute(object parameter) {
            pv.SearchValue = string.Empty;
            pv.SelectedItem = null;
            if (pv.oldSearchValue == string.Empty) {
                pv.DoSelectedItem();
                return;
            }
            if (!pv.SearchMethed(pv.SelectTag)) {
                // If the re-search fails, the previous text is put back so the search box still
                // matches the results shown.
                pv.SearchValue = pv.oldSearchValue;
                Log.Warning(ResourceService.GetString("NcTune.Parameter.ClearFailed"));
                return;
            }
            pv.oldSearchValue = string.Empty;
            pv.oldSelectedTag = pv.SelectTag;
        }
    }
}
