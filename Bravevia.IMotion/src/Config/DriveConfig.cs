using System.Collections.Generic;
using System.IO;
using System.Linq;
using Bravevia.IMotion.Data;
using Bravevia.IMotion.Servo;
using Newtonsoft.Json;

namespace Bravevia.IMotion.Config
{
    /// <summary>
    /// A drive model's description: its parameters and the variables its oscilloscope can sample. Read from
    /// IMotion.Drive.json beside the program.
    /// </summary>
    public class DriveConfig
    {
        public string Series { get; set; }
        public CommType Comm { get; set; }
        public string DeviceType { get; set; }
        public string DspVersion { get; set; }
        public int Axes { get; set; } = 1;
        public List<ParameterConfig> Parameters { get; set; } = new List<ParameterConfig>();
        public List<WaveItemConfig> WaveItems { get; set; } = new List<WaveItemConfig>();
        public List<WaveExpressionConfig> WaveExpressions { get; set; } = new List<WaveExpressionConfig>();

        public static string DefaultFile => Path.Combine(Path.GetDirectoryName(typeof(DriveConfig).Assembly.Location), "IMotion.Drive.json");

        public static DriveConfig Load(string file = null) => JsonConvert.DeserializeObject<DriveConfig>(File.ReadAllText(file ?? DefaultFile));
    }

    public class ParameterConfig
    {
        /// <summary>TrialRun, Monitor, Filter or empty.</summary>
        public string Group { get; set; }
        public int PrIndex { get; set; }
        public int PrSubIndex { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        public string Description { get; set; }
        public long Min { get; set; }
        public long Max { get; set; }
        public long Default { get; set; }
        public EC_DataType DataType { get; set; } = EC_DataType.Int32;
        public ParameterFlags Flags { get; set; }
        public string[] Inputs { get; set; }
        public string Tag { get; set; }
        public bool Displayed { get; set; } = true;
        public int SerialNumber { get; set; }
    }

    /// <summary>A variable of each axis: its word is the axis register at Register.</summary>
    public class WaveItemConfig
    {
        public string Name { get; set; }
        public string Classification { get; set; }
        public ushort Register { get; set; }
        public byte DataBits { get; set; } = 32;
        public decimal PickRate { get; set; } = 1;
    }

    /// <summary>A computed variable of each axis: an expression of variables (x0, x1, … in order).</summary>
    public class WaveExpressionConfig
    {
        public string Name { get; set; }
        public string[] Items { get; set; }
        public string Expression { get; set; }
    }

    /// <summary>The oscilloscope variables of the connected drive, one entry per axis.</summary>
    public class WaveConfig
    {
        public WaveConfig(DriveConfig config, IEnumerable<byte> axes)
        {
            WaveConfigItems = axes.SelectMany(axis => config.WaveItems.Select(p => new WaveConfigItem(axis, p))).ToList();
            WaveConfigExpressionItems = axes.SelectMany(axis => config.WaveExpressions.Select(p => new WaveConfigExpressionItem(axis, p,
                p.Items.Select(name => WaveConfigItems.First(q => q.Axis == axis && q.Name == name).PickWaveItem)))).ToList();
        }

        public List<WaveConfigItem> WaveConfigItems { get; }
        public List<WaveConfigExpressionItem> WaveConfigExpressionItems { get; }
    }
}
