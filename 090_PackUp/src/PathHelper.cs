using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PackUp
{
    internal static class PathHelper
    {
        /// <summary>
        /// Adds to target the files of source that target lacks; existing files are kept. Entries
        /// whose path relative to source is in debarPaths (e.g. "Pmts", "IOMap.cfg") are skipped.
        /// </summary>
        internal static void MergeDirectory(string source, string target, List<string> debarPaths, string relative = "")
        {
            Directory.CreateDirectory(target);
            foreach (var entry in Directory.GetFileSystemEntries(source))
            {
                var name = Path.Combine(relative, Path.GetFileName(entry));
                if (debarPaths != null && debarPaths.Any(p => string.Equals(p, name, StringComparison.OrdinalIgnoreCase)))
                {
                    continue;
                }
                var dest = Path.Combine(target, Path.GetFileName(entry));
                if (Directory.Exists(entry))
                {
                    MergeDirectory(entry, dest, debarPaths, name);
                }
                else if (!File.Exists(dest))
                {
                    File.Copy(entry, dest);
                }
            }
        }
    }
}
