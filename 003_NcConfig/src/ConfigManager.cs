/*
 * Provides the process-wide boot directory and process name. BaseDirectory starts as the
 * application base directory, and the static constructor then resolves each string built from the
 * add-in tree path /NcConfig/Workbench/Path against that base, throwing on a blank entry.
 */
using System;
using System.Diagnostics;
using System.IO;
using ICSharpCode.Core;

namespace NcConfig
{
    public class ConfigManager
    {
        public static string BaseDirectory
        {
            get;
            private set;
        } = AppDomain.CurrentDomain.BaseDirectory;

        public static string ProcessName
        {
            get;
            private set;
        } = Process.GetCurrentProcess().ProcessName;
        
        static ConfigManager()
        {
            // Every entry overwrites BaseDirectory, so the last one wins, and with no entries the
            // application base stays. Example: base "C:\App\Bin\" and entry "..\Run" give
            // "C:\App\Run".
            foreach (string subDirectory in AddInTree.BuildItems<string>("/NcConfig/Workbench/Path", "BaseDirectory", true))
            {
                if (String.IsNullOrWhiteSpace(subDirectory))
                {
                    throw new ArgumentNullException("BaseDirectory");
                }
                if (Path.IsPathRooted(subDirectory))
                {
                    BaseDirectory = Path.GetFullPath(subDirectory);
                }
                else
                {
                    BaseDirectory = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, subDirectory));
                }
            }
        }
    }
}
