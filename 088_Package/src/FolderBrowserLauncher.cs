using System.Windows.Forms;

namespace Package
{
    internal static class FolderBrowserLauncher
    {
        internal static DialogResult ShowFolderBrowser(FolderBrowserDialog dialog, IWin32Window owner)
        {
            return dialog.ShowDialog(owner);
        }
    }
}
