using System.IO;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// File operations of the file lists' commands.
    /// </summary>
    internal static class ShellFileOperation
    {
        /// <summary>Copies a file to the target path; an existing target is not overwritten (IOException).</summary>
        public static void Copy(string source, string target)
        {
            File.Copy(source, target, false);
        }
    }
}
