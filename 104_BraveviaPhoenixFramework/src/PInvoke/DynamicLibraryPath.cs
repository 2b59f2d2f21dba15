using System;
using System.IO;

namespace Bravevia.Phoenix.Framework.PInvoke
{
    /// <summary>
    /// Lets the native loader find the product's own native libraries, which sit in the DAC
    /// directory rather than beside the executable.
    /// </summary>
    public static class DynamicLibraryPath
    {
        /// <summary>
        /// Puts the directory holding dllName (DAC or the base directory) first on PATH.
        /// </summary>
        public static void RegisterPathForDll(string dllName)
        {
            var dirs = new[] { Runtime.Instance?.Setting?.DAC, AppDomain.CurrentDomain.BaseDirectory };
            foreach (var dir in dirs)
            {
                if (string.IsNullOrEmpty(dir) || !File.Exists(Path.Combine(dir, dllName + ".dll")))
                    continue;
                var path = Environment.GetEnvironmentVariable("PATH") ?? string.Empty;
                if (!path.Contains(dir))
                    Environment.SetEnvironmentVariable("PATH", dir + Path.PathSeparator + path);
                return;
            }
        }
    }
}
