using System.IO;

namespace Bravevia.Phoenix.ExternalLibrary
{
    /// <summary>
    /// Shell-style file operations of the product's external library (the part the configuration manager calls):
    /// Delete removes a file or a whole folder, read-only entries included; 0 on success, else an error code.
    /// </summary>
    internal static class ShellFileOperation
    {
        public static int Delete(string path)
        {
            try
            {
                if (Directory.Exists(path))
                {
                    foreach (var file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
                        File.SetAttributes(file, FileAttributes.Normal);
                    Directory.Delete(path, true);
                }
                else if (File.Exists(path))
                {
                    File.SetAttributes(path, FileAttributes.Normal);
                    File.Delete(path);
                }
                return 0;
            }
            catch (IOException)
            {
                return 1;
            }
            catch (System.UnauthorizedAccessException)
            {
                return 5;
            }
        }
    }
}
