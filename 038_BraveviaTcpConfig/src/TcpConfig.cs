using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;

namespace Bravevia.TcpConfig
{
    /// <summary>What a frame between linked machines does (sent by name in CN).</summary>
    public enum OptionType
    {
        SET,
        GetData,
        CheckConnect,
        Connect,
        QueryRemoteConnect,
        UpLoadRealTimeData,
        StartCode,
        UpLoadCommand,
        LuaCommand,
        UIAction,
        SendError,
    }

    /// <summary>The value type of a linked G path.</summary>
    public enum OptionValueType
    {
        Bool,
        Int,
        Double,
        String,
    }

    /// <summary>
    /// The machine-link settings of this machine, read once from TcpClientConfig.cfg (JSON) in the
    /// program folder: its own root name, the remote machines it watches, the G paths it takes from
    /// each remote machine (ConnClientModes, by the remote's root name) and the local G paths it
    /// uploads (LocalGPath). A missing file gives empty settings.
    /// </summary>
    public class TcpConfig
    {
        public const string FileName = "TcpClientConfig.cfg";
        private static TcpConfig instance;

        public static TcpConfig Instance
        {
            get
            {
                if (instance == null)
                {
                    string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName);
                    instance = File.Exists(file) ? JsonConvert.DeserializeObject<TcpConfig>(File.ReadAllText(file)) : new TcpConfig();
                }
                return instance;
            }
        }

        public string LocalGRootName { get; set; } = "MelroRix";
        public List<string> LocalRemoteGRootName { get; set; } = new List<string>();
        public Dictionary<string, List<ConnClientMode>> ConnClientModes { get; set; } = new Dictionary<string, List<ConnClientMode>>();
        public List<LocalUploadGpath> LocalGPath { get; set; } = new List<LocalUploadGpath>();

        /// <summary>The text of a frame or of the settings as a value of the type: Bool takes 1/true, numbers take invariant text (else 0).</summary>
        public static object GetDefaultValue(OptionValueType type, string value)
        {
            switch (type)
            {
                case OptionValueType.Bool:
                    return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
                case OptionValueType.Int:
                    int i;
                    int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i);
                    return i;
                case OptionValueType.Double:
                    double d;
                    double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
                    return d;
                default:
                    return value ?? string.Empty;
            }
        }
    }
}
