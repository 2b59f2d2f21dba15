/*
 * Holds directory settings deserialized from Bootstrapper.cfg; each path may be absolute or
 * relative to the boot directory, and is null when its element is absent.
 */
namespace NcConfig
{
    /// <summary>
    /// Bootstrapper.cfg文件对应的类。
    /// Description of Bootstrapper.
    /// </summary>
    public class Bootstrapper
    {
        public string DefaultConfigDir { get; set; }
        public string OEMConfigDir { get; set; }
        public string ActiveConfigDir { get; set; }
        public string AddInsDir { get; set; }
        public string TocsDir { get; set; }
        public string UIDir { get; set; }
        public string MachineDir { get; set; }
    }
}
