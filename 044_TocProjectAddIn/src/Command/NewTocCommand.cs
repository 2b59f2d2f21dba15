/*
 * Opens the new-TOC wizard as a modal dialog owned by the main window. If anything throws, the
 * error is logged, and the Tocs Lua error message is shown only when the project tree view model
 * has that error flagged.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using ICSharpCode.SharpDevelop;
using Toc.Project.AddIn.Library;

namespace Toc.Project.AddIn.Command
{
    //只能从工具条新建
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    public class NewTocCommand : ICommand
    {
        #region ICommand 成员

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            try
            {
                NewToc.NewTocWizardWindow window = new NewToc.NewTocWizardWindow();
                window.Owner = Application.Current.MainWindow;
                // ShowDialog blocks, so Execute returns only after the wizard is closed.
                window.ShowDialog();
            }
            catch (Exception ex)
            {
                TaskService.BuildMessageViewCategory.AppendLine(ex.Message + "\r\n" + ex.StackTrace);
                // The exception itself is never shown to the user; only this flagged case produces
                // a message box.
                if (ViewModel.ProjectTreeViewModel.Instance.TocsLuaFileHasError)
                {
                    NcMessageBox.Show("NcConfig.Tocs.TocsLuaFileError", MessageBoxImage.Asterisk, MessageBoxButton.OK);
                }
            }
        }
        #endregion
    }
}
