using System;
using System.IO;

namespace NcTools.ExternalLibrary
{
    /// <summary>
    /// Shell-style file operations: Rename moves a file or a folder to its new name in one step. The result is 0,
    /// or the HRESULT of the failure, which GetErrorString describes.
    /// </summary>
    public static class ShellFileOperation
    {
        public static int Rename(string source, string target)
        {
            try
            {
                if (Directory.Exists(source))
                    Directory.Move(source, target);
                else
                    File.Move(source, target);
                return 0;
            }
            catch (Exception ex)
            {
                return ex.HResult == 0 ? -1 : ex.HResult;
            }
        }

        public static string GetErrorString(int result)
        {
            return "(0x" + result.ToString("X8") + ")";
        }
    }
}
