using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Bravevia.IMotion.Config;
using Bravevia.IMotion.Data;
using Bravevia.IMotion.Lib;

namespace Bravevia.IMotion.Servo
{
    [Flags]
    public enum DriverMode { Offline = 0, Normal = 1, BootLoad = 2, Upgrading = 4, Wave = 8, Field = 16 }

    public enum CommType { USB, RS232, ETCAT }

    /// <summary>How a request is queued; the link serves every request at once, in order.</summary>
    public enum ExecuteMode { Sync, Quick, Override, Foreground, Background, InternalTrialReady }

    public static class AxisExtension
    {
        /// <summary>Axis 0 is "A", axis 1 "B", and so on.</summary>
        public static string GetAxisName(this byte axis) => ((char)('A' + axis)).ToString();
    }

    public class DriveSeries
    {
        public string Name { get; set; }
        public bool IsLambda => Name != null && Name.StartsWith("Lambda", StringComparison.OrdinalIgnoreCase);
    }

    public class DriveComm
    {
        public CommType Type { get; set; }
    }

    public class DriveModel
    {
        public DriveSeries Series { get; } = new DriveSeries();
        public DriveComm Comm { get; } = new DriveComm();
    }

    /// <summary>The connected servo drive: its model, axes and parameters, reached through its link.</summary>
    public class Driver
    {
        DriverMode mode;

        public Driver(DriveConfig config, ITransmitter transmitter)
        {
            Config = config;
            Communicator = new Communicator(transmitter);
            DriveModel.Series.Name = config.Series;
            DriveModel.Comm.Type = config.Comm;
            DeviceType = Enum.TryParse(config.DeviceType, out DeviceType type) ? type : DeviceType.UnKnown;
            DspVersion = config.DspVersion;
            ServoAxes = Enumerable.Range(0, config.Axes).Select(p => (byte)p).ToList();
            Parameters = ServoAxes.SelectMany(axis => config.Parameters.Select(p => p.Group == "TrialRun" ? new TrialRunParameter2(this, axis, p) : new Parameter(this, axis, p))).ToList();
        }

        public DriveConfig Config { get; }
        public Communicator Communicator { get; }
        public DriveModel DriveModel { get; } = new DriveModel();
        public DeviceType DeviceType { get; }
        public string DspVersion { get; }
        public List<byte> ServoAxes { get; }
        public IEnumerable<byte> AllAxes => ServoAxes;
        public List<Parameter> Parameters { get; }
        public bool IsOpen => Communicator.Transmitter.IsOpen;

        public DriverMode Mode
        {
            get => mode;
            set
            {
                if (mode == value) return;
                mode = value;
                OnModeChanged?.Invoke(value);
            }
        }

        public event Action<bool> OnConnectStatusChanged;
        public event Action<DriverMode> OnModeChanged;

        /// <summary>Opens the link and reads the parameter values.</summary>
        public bool Open()
        {
            if (!Communicator.Transmitter.Open()) return false;
            Mode = DriverMode.Normal;
            OnConnectStatusChanged?.Invoke(true);
            foreach (var p in Parameters) p.ReadEEPValueSync();
            return true;
        }

        public void Close()
        {
            Communicator.Transmitter.Close();
            Mode = DriverMode.Offline;
            OnConnectStatusChanged?.Invoke(false);
        }

        public Parameter GetParameter(byte axis, int prIndex, int prSubIndex) =>
            Parameters.FirstOrDefault(p => p.Axis == axis && p.PrIndex == prIndex && p.PrSubIndex == prSubIndex);

        public bool Read(byte axis, ushort register, out long value) => Communicator.Read(Registers.Axis(axis, register), out value);
        public bool Write(byte axis, ushort register, long value) => Communicator.Write(Registers.Axis(axis, register), value);
    }

    public interface IParameter
    {
        byte Axis { get; }
        string Address { get; }
        string Name { get; }
        object EEPValue { get; set; }
        object DEFValue { get; }
        EC_DataType DataType { get; }
    }

    [Flags]
    public enum ParameterReadedStatus { None = 0, EEP = 1, RANGE = 2, DEF = 4 }

    /// <summary>
    /// A parameter of one axis. Setting EEPValue writes the value to the drive (it stays Dirty until flushed to
    /// EEPROM); reading takes the drive's value.
    /// </summary>
    public class Parameter : IParameter, INotifyPropertyChanged
    {
        object eepValue;
        bool dirty;
        ParameterReadedStatus readedState = ParameterReadedStatus.RANGE | ParameterReadedStatus.DEF;

        public Parameter(Driver driver, byte axis, ParameterConfig config)
        {
            Driver = driver;
            Axis = axis;
            PrIndex = config.PrIndex;
            PrSubIndex = config.PrSubIndex;
            Group = config.Group;
            Name = config.Name;
            Unit = config.Unit;
            Description = config.Description;
            Min = config.Min;
            Max = config.Max;
            DEFValue = config.Default;
            DataType = config.DataType;
            Flags = config.Flags;
            Inputs = config.Inputs;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Driver Driver { get; }
        public byte Axis { get; }
        public int PrIndex { get; }
        public int PrSubIndex { get; }
        /// <summary>The list the parameter belongs to: TrialRun, Monitor, Filter or none.</summary>
        public string Group { get; }
        public string Address => $"Pr{PrIndex}.{PrSubIndex:D2}";
        public string Name { get; }
        public string Unit { get; }
        public string Description { get; }
        public string Remark { get; set; }
        public long Min { get; }
        public long Max { get; }
        public long MinValue => Min;
        public long MaxValue => Max;
        public string Range => $"{Min} ~ {Max}";
        public object DEFValue { get; }
        public EC_DataType DataType { get; }
        public ParameterFlags Flags { get; }
        public string[] Inputs { get; }
        public bool IsExternal => Flags.HasFlag(ParameterFlags.External);
        public bool Enabled { get; set; } = true;
        public uint DriveAddress => Registers.Parameter(Axis, PrIndex, PrSubIndex);

        public bool Dirty { get => dirty; internal set { if (dirty != value) { dirty = value; OnPropertyChanged(nameof(Dirty)); } } }
        public ParameterReadedStatus ReadedState { get => readedState; private set { readedState = value; OnPropertyChanged(nameof(ReadedState)); } }

        /// <summary>The value in the drive; setting it writes it there.</summary>
        public object EEPValue
        {
            get => eepValue;
            set => Write(value);
        }

        public long GetLongValue() => Convert.ToInt64(eepValue ?? 0L);

        public bool CanSetValue(long value) => ParameterUtil.CanSetValue(this, value);

        /// <summary>Writes a value within range to the drive; sync also reads it back.</summary>
        public bool Write(object value, bool sync = false)
        {
            if (value == null || !long.TryParse(value.ToString(), out var v) || !CanSetValue(v)) return false;
            if (!Driver.Communicator.Write(DriveAddress, v)) return false;
            SetValue(v);
            Dirty = !ParameterUtil.IsUnsaveable(this);
            return !sync || ReadEEPValueSync();
        }

        public bool ReadEEPValueSync()
        {
            if (!Driver.Communicator.Read(DriveAddress, out var v)) return false;
            SetValue(v);
            ReadedState |= ParameterReadedStatus.EEP;
            return true;
        }

        public Task<bool> ReadEEPValue() => Task.Run(() => ReadEEPValueSync());

        void SetValue(long v)
        {
            if (Equals(eepValue, v)) return;
            eepValue = v;
            OnPropertyChanged(nameof(EEPValue));
        }

        protected void OnPropertyChanged(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

        public override string ToString() => $"{Address} {Name}";
    }

    /// <summary>A parameter of the trial run windows, with its role (Tag) and place in their lists.</summary>
    public class TrialRunParameter2 : Parameter
    {
        public TrialRunParameter2(Driver driver, byte axis, ParameterConfig config) : base(driver, axis, config)
        {
            Tag = config.Tag;
            Displayed = config.Displayed;
            SerialNumber = config.SerialNumber;
        }

        public object Tag { get; }
        public bool Displayed { get; }
        public int SerialNumber { get; }
    }
}
