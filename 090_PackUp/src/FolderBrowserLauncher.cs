using System.Windows.Forms;

namespace PackUp
{
    internal static class FolderBrowserLauncher
    {
        internal static DialogResult ShowFolderBrowser(FolderBrowserDialog dialog)
        {
            // Form.ActiveForm is null when no form of this application is active.
            return dialog.ShowDialog(Form.ActiveForm);
        }
    }
}
