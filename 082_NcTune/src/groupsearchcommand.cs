/*
 * Runs a group parameter search with the command parameter's text, but only reselects when both
 * the text and the tag match the last successful search.
 */
using System;
using System.Text;
using System.Windows.Input;
using Bravevia.Phoenix.LogService;
using ICSharpCode.Core;

namespace NcTune {
    public class GroupSearchCommand: ICommand {
        GroupParameterViewModel pv;
        public GroupSearchCommand(GroupParameterViewModel pv) {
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
            if (parameter == null) {
                return;
            }
            // Searching the same text twice under one tag only reselects. Changing the tag, for
            // example after switching channel, forces a new search.
            if (pv.oldSearchValue == parameter.ToString() && pv.oldSelectedTag == pv.SelectTag) {
                pv.DoSelectedItem();
                return;
            }
            pv.SearchValue = parameter.ToString();
            if (!pv.SearchMethed(pv.SelectTag)) {
                Log.Warning(ResourceService.GetString("NcTune.Parameter.QueryFailed"));
                return;
            }
            //修复查询参数后切换通道后再次查询，查询条件无变化，不执行查询动作，导致查询结果还是上个通道的查询结果
            pv.oldSelectedTag = pv.SelectTag;
            pv.oldSearchValue = pv.SearchValue;

        }
    }
}
