/*
 * Applies the host's port-protection package and then drives the outputs from it.
 * ProcessConfigPortProtect reads an attribute/value byte pair for each host output number in
 * ConfigNum2IndexOutPorts, and sets the mode and source input of the matching Config entry.
 * ProcessDoPortProtect later writes OutPorts from those modes and from InPorts. Config and both
 * number-to-index maps must be filled before either call.
 */
using System.Collections.Generic;

namespace Simulator
{
    /// <summary>
    /// Output-port protection while the host is away, for devices that do not carry their own copy
    /// (063's LD21L_04 and 037's Lambda have one): the host's Pnn_Port_Protect package gives each
    /// output an attribute/value pair at 4+2n/5+2n, n being the host's port number.
    /// </summary>
    public abstract partial class ControllerSimulator
    {
        /// <summary>
        /// Maps a host input number to its index in InPorts; follow modes use it to resolve their
        /// source.
        /// </summary>
        public Dictionary<byte, byte> ConfigNum2IndexInPorts;
        public Dictionary<byte, byte> ConfigNum2IndexOutPorts;
        public ConfigPortProtect[] Config;

        /// <summary>Device name in the base information (12 characters at most).</summary>
        protected unsafe void SetName(string name)
        {
            // Copies at most 12 characters, each cut to a signed byte; bytes past a shorter name
            // keep their old content.
            fixed (sbyte* p = m_baseInfo.szName)
                for (int i = 0; i < name.Length && i < 12; i++)
                    p[i] = (sbyte)name[i];
        }

        protected bool ProcessConfigPortProtect(byte[] package, ref ConfigPortProtect[] Config)
        {
            if (Config == null || package == null || ConfigNum2IndexOutPorts == null) return false;
            foreach (var item in ConfigNum2IndexOutPorts)
            {
                // Skips outputs beyond Config or whose pair lies past the package end; e.g. port 3
                // reads bytes 10 and 11, so the package needs at least 12 bytes.
                if (item.Value >= Config.Length || 5 + 2 * item.Key >= package.Length) continue;
                byte attribute = package[4 + 2 * item.Key];
                byte portValue = package[5 + 2 * item.Key];
                ConfigPortProtect c = Config[item.Value];
                if (attribute == 0)
                {
                    // Attribute 0 takes hold, close or open straight from values 0-2; larger
                    // values leave the mode unchanged.
                    if (portValue <= 2) c.Mode = (ConfigPortAttribute)portValue;
                }
                else if (attribute == 1 || attribute == 2)
                {
                    // An unknown source input ends the package with false, but outputs already
                    // handled keep their new settings.
                    if (ConfigNum2IndexInPorts == null || !ConfigNum2IndexInPorts.ContainsKey(portValue)) return false;
                    c.Mode = attribute == 1 ? ConfigPortAttribute.PORT_FOLLOW : ConfigPortAttribute.PORT_REVERSEFOLLOW;
                    c.Source = ConfigNum2IndexInPorts[portValue];
                }
            }
            return true;
        }

        protected bool ProcessDoPortProtect(ref bool[] OutPorts, bool[] InPorts, ConfigPortProtect[] Config)
        {
            if (Config == null || OutPorts == null || InPorts == null) return false;
            for (int i = 0; i < OutPorts.Length && i < Config.Length; i++)
            {
                // PORT_HOLD has no case, so the output keeps its current value.
                switch (Config[i].Mode)
                {
                    case ConfigPortAttribute.PORT_CLOSE: OutPorts[i] = false; break;
                    case ConfigPortAttribute.PORT_OPEN: OutPorts[i] = true; break;
                    case ConfigPortAttribute.PORT_FOLLOW: OutPorts[i] = InPorts[Config[i].Source]; break;
                    case ConfigPortAttribute.PORT_REVERSEFOLLOW: OutPorts[i] = !InPorts[Config[i].Source]; break;
                }
            }
            return true;
        }
    }
}
