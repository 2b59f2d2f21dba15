/*
 * Opens the new-item window modally over the main window and hands it the command parameter; any
 * exception is only logged to the build message view.
 */
using System;
using System.Windows;
using System.Windows.Input;
using ICSharpCode.SharpDevelop;

namespace Toc.Project.AddIn.Command
{
    //只能从节点菜单中新建
    public class NewTocItemCommand : ICommand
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
                // The parameter is passed through unchecked and may be null or any type.
                // Interpreting it is left to the window's constructor.
                NewToc.NewItemWindow w = new NewToc.NewItemWindow(parameter);
                w.Owner = Application.Current.MainWindow;
                w.ShowDialog();
            }
            catch (Exception ex)
            {
                TaskService.BuildMessageViewCategory.AppendLine(ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        #endregion
    }
}
