using System.IO;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Wood.UI.Controls
{
    /// <summary>
    /// Files of the configuration folders, by path relative to them: written to the active
    /// configuration, read from the first of active, OEM and default that holds the file.
    /// </summary>
    public static class ConfigPath
    {
        /// <summary>
        /// The path in the active configuration folder; its folder is created.
        /// </summary>
        public static string GetSavePath(string relativePath)
        {
            string path = Path.Combine(Runtime.Instance.Setting.ActiveConfigDir, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            return path;
        }

        /// <summary>
        /// The path in the first folder that holds the file (the active one when none does).
        /// </summary>
        public static string GetReadPath(string relativePath)
        {
            var setting = Runtime.Instance.Setting;
            foreach (var dir in new[] { setting.ActiveConfigDir, setting.OEMConfigDir, setting.DefaultConfigDir })
            {
                string path = Path.Combine(dir, relativePath);
                if (File.Exists(path))
                {
                    return path;
                }
            }
            return Path.Combine(setting.ActiveConfigDir, relativePath);
        }
    }
}
