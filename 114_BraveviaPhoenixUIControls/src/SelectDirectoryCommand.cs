/*
 * Lets the user pick an existing folder in a Windows Forms dialog and assigns the chosen path to
 * the FileList passed as the command parameter; the command can always execute.
 */
using System;
using System.Windows.Input;
using System.Windows.Forms;

namespace Bravevia.Phoenix.UI.Controls
{
    public class SelectDirectoryCommand : ICommand
    {
        #region Member
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            try
            {
                // A null parameter returns silently; a non-FileList parameter fails at the
                // assignment and is reported by the warning in the catch.
                if (parameter == null) return;

                FolderBrowserDialog dialog = new FolderBrowserDialog();
                dialog.ShowNewFolderButton = false;
                dialog.Description = Phoenix.Localization.Localizer.LS("UI.Controls.R_SelectDirectory", "请选择文件目录！");

                if (dialog.ShowDialog() != DialogResult.OK) return;

                (parameter as Bravevia.Phoenix.UI.Controls.FileList).RootDirectory = dialog.SelectedPath;
            }
            catch
            {
                Bravevia.Phoenix.LogService.Log.Warning(Phoenix.Localization.Localizer.LS("UI.Controls.CommandParameterError", "命令参数类型可能不正确，请检查！"));
            }
        }

        public void OnCanExecuteChanged()
        {
            // Raises the event with a null sender and null arguments.
            if (this.CanExecuteChanged != null) this.CanExecuteChanged(null, null);
        }
        #endregion
    }
}
