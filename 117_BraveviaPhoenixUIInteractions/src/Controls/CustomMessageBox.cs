/*
 * Four helpers each build a CustomMessageBoxWindow for one standard MessageBoxButton set, give
 * each button of that set its custom text, and pass the window to Show. Show displays it modally
 * and returns the window's Result to the caller.
 */
using System.Windows;

namespace Bravevia.Phoenix.UI.Interactions.Controls
{
    /// <summary>
    /// Shows the CustomMessageBoxWindow modally with the given button texts and returns the button pressed.
    /// </summary>
    public static class CustomMessageBox
    {
        /// <summary>
        /// Only the texts of the buttons in the chosen set are assigned; the other text properties
        /// are left unset here.
        /// </summary>
        public static MessageBoxResult ShowOK(string messageBoxText, string caption, string okButtonText, MessageBoxImage icon)
        {
            return Show(new CustomMessageBoxWindow(messageBoxText, caption, MessageBoxButton.OK, icon) { OkButtonText = okButtonText });
        }

        public static MessageBoxResult ShowOKCancel(string messageBoxText, string caption, string okButtonText, string cancelButtonText, MessageBoxImage icon)
        {
            return Show(new CustomMessageBoxWindow(messageBoxText, caption, MessageBoxButton.OKCancel, icon) { OkButtonText = okButtonText, CancelButtonText = cancelButtonText });
        }

        public static MessageBoxResult ShowYesNo(string messageBoxText, string caption, string yesButtonText, string noButtonText, MessageBoxImage icon)
        {
            return Show(new CustomMessageBoxWindow(messageBoxText, caption, MessageBoxButton.YesNo, icon) { YesButtonText = yesButtonText, NoButtonText = noButtonText });
        }

        public static MessageBoxResult ShowYesNoCancel(string messageBoxText, string caption, string yesButtonText, string noButtonText, string cancelButtonText, MessageBoxImage icon)
        {
            return Show(new CustomMessageBoxWindow(messageBoxText, caption, MessageBoxButton.YesNoCancel, icon) { YesButtonText = yesButtonText, NoButtonText = noButtonText, CancelButtonText = cancelButtonText });
        }

        /// <summary>
        /// ShowDialog blocks until the window closes, so Result is read only after the user has
        /// pressed a button or closed the window. The value Result holds at that point is decided
        /// by the window.
        /// </summary>
        private static MessageBoxResult Show(CustomMessageBoxWindow window)
        {
            window.ShowDialog();
            return window.Result;
        }
    }
}
