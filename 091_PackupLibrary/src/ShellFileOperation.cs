using System;
using System.IO;

namespace Packup.Library
{
    /// <summary>
    /// Moves and renames files and folders. The result is 0, or the HRESULT of the failure;
    /// GetErrorString gives that code in hex, which PathLib turns into an IOException.
    /// </summary>
    public static class ShellFileOperation
    {
        /// <summary>
        /// A target that is an existing folder receives the source inside it.
        /// </summary>
        public static int Move(string source, string target)
        {
            if (Directory.Exists(target))
            {
                target = Path.Combine(target, Path.GetFileName(source.TrimEnd('\\', '/')));
            }
            return Rename(source, target);
        }

        public static int Rename(string source, string target)
        {
            try
            {
                if (Directory.Exists(source))
                {
                    Directory.Move(source, target);
                }
                else
                {
                    File.Move(source, target);
                }
                return 0;
            }
            catch (Exception ex)
            {
                return ex.HResult == 0 ? -1 : ex.HResult;
            }
        }

        public static string GetErrorString(int result)
        {
            return result.ToString("X");
        }
    }
}
