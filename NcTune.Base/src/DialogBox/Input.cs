using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using ICSharpCode.SharpDevelop.NcAdapter;
using Bravevia.Phoenix.LogService;
using Interactions = Bravevia.Phoenix.UI.Interactions.Controls;

namespace NcTune.DialogBox
{
    public enum CDialogResult
    {
        None,
        Yes,
        No,
        Cancel,
    }

    /// <summary>The window an NcTune dialog page (a UserControl) is shown in; the page sets CloseDialogResult.</summary>
    public class CommonDialog : Window
    {
        public CommonDialog()
        {
            CloseDialogResult = CDialogResult.None.ToString();
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
        }

        public string CloseDialogResult { get; set; }

        public object Parameter { get; set; }
    }

    /// <summary>Closes the dialog that holds the focused element (a page's Cancel button), with the result Cancel.</summary>
    public class CloseDialogCommand : ICommand
    {
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            var dialog = Input.GetDialog(parameter as Visual) ?? Input.GetDialog(Keyboard.FocusedElement as Visual);
            if (dialog == null)
                return;
            dialog.CloseDialogResult = CDialogResult.Cancel.ToString();
            dialog.Close();
        }
    }

    /// <summary>
    /// NcTune's dialogs: pages shown modally in a CommonDialog (the result is the page's CloseDialogResult), and the
    /// message boxes of the main program's UI (Bravevia.Phoenix.UI.Interactions.Controls.Input).
    /// </summary>
    public static class Input
    {
        public static string ShowDialog(string title, object page, object para = null)
        {
            if (page == null)
                return CDialogResult.None.ToString();
            var dialog = new CommonDialog { Title = title, Content = page, Parameter = para };
            Window owner = NcAdapter.NcTunesWindow ?? Application.Current?.MainWindow;
            if (owner != null && owner.IsLoaded)
            {
                dialog.Owner = owner;
                dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            dialog.ShowDialog();
            return dialog.CloseDialogResult;
        }

        /// <summary>As ShowDialog, but refused (None) while another dialog is open.</summary>
        public static string ShowSingleDialog(string title, object page, object para = null)
        {
            if (Interactions.Input.HasModal())
            {
                Log.Warning("A dialog is open already.");
                return CDialogResult.None.ToString();
            }
            return ShowDialog(title, page, para);
        }

        /// <summary>The CommonDialog that shows the visual, or null.</summary>
        public static CommonDialog GetDialog(Visual visual)
        {
            return visual == null ? null : Window.GetWindow(visual) as CommonDialog;
        }

        public static string ShowOK(string text, string caption, string okText, string icon)
        {
            return Interactions.Input.Lua_ShowOK(text, caption, okText, icon);
        }

        public static string ShowYesNo(string text, string caption, string yesText, string noText, string icon)
        {
            return Interactions.Input.Lua_ShowYesNo(text, caption, yesText, noText, icon);
        }

        public static string ShowYesNoCancel(string text, string caption, string yesText, string noText, string cancelText, string icon)
        {
            return Interactions.Input.Lua_ShowYesNoCancel(text, caption, yesText, noText, cancelText, icon);
        }
    }
}
