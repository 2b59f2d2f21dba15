/*
 * Pairs a directory name with a configuration name whose display text is fetched through
 * PathLib.GetLocalString each time DisplayName is read.
 */
using System.ComponentModel;

namespace Packup.Library
{
    public class ConfigEntity
    {

        public string ConfigNameConfigBase { get; set; }

        public string DirectoryName { get; set; } = string.Empty;

        public string DisplayName
        {
            get
            {
                return PathLib.GetLocalString(ConfigNameConfigBase);
            }
        }
    }
}
