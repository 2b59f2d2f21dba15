using System.Diagnostics;

namespace NcTools.ExternalLibrary
{
    /// <summary>Shows files in the Windows file explorer.</summary>
    public static class ExplorerService
    {
        /// <summary>Opens the explorer on the file's folder with the file selected.</summary>
        public static void SelectInFileExplore(string fullName)
        {
            Process.Start("explorer.exe", "/select,\"" + fullName + "\"");
        }
    }
}
