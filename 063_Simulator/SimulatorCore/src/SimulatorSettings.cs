using System.Configuration;
using System.IO;

namespace Simulator
{
    /// <summary>
    /// Files the Lambda simulators read, from app.config (keys CoreToc and PmtsDir) instead of the
    /// fixed "..\Core.toc" and "D:\Bravevia\MelroRix\ActiveConfig\Pmts\" of the first commit.
    /// </summary>
    public static class SimulatorSettings
    {
        static string Setting(string key, string fallback)
        {
            string value = ConfigurationManager.AppSettings[key];
            return (string.IsNullOrWhiteSpace(value) ? fallback : value).Replace('\\', Path.DirectorySeparatorChar);
        }

        public static string CoreToc { get { return Setting("CoreToc", @"..\Core.toc"); } }

        /// <summary>Parameter file of the named axis.</summary>
        public static string Pmtx(string axisName)
        {
            return Path.Combine(Setting("PmtsDir", @"D:\Bravevia\MelroRix\ActiveConfig\Pmts"), axisName + ".pmtx");
        }
    }
}
