using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ModBus
{
    /// <summary>Modbus function of a parameter; the value is the Modbus function code.</summary>
    public enum FunctionCodeFlag
    {
        Coils = 1,
        DiscreteInputs = 2,
        HoldingRegisters = 3,
        InputRegisters = 4,
    }

    /// <summary>What a parameter is for: read on request, written from its G path (Control), read into its G path (Monitor, Heartbeat), or an alarm word.</summary>
    public enum ParamTypeFlag
    {
        Read,
        Control,
        Monitor,
        Alarm,
        Heartbeat,
    }

    /// <summary>The value type of a parameter: 1 register (VShort), 2 (VInt, VFloat), 4 (VLong, VDouble) or text (VString).</summary>
    public enum DataTypeFlag
    {
        VShort,
        VInt,
        VLong,
        VFloat,
        VDouble,
        VString,
    }

    /// <summary>One entry of a device's alarm file: the alarm word value and what it means.</summary>
    public class AlarmInfo
    {
        public string CurValue { get; set; } = string.Empty;
        public string FaultCode { get; set; } = string.Empty;
        public string FaultType { get; set; } = string.Empty;
        /// <summary>0 information, 1 warning, 2 error.</summary>
        public int AlarmLevel { get; set; } = 2;
    }

    /// <summary>The files of one device type found in ModBusConfig: &lt;Name&gt;.pmt.zh-CN.json, .pmt.en-US.json, .alm.*.json, .ctl.*.json.</summary>
    public class DeviceConfigs
    {
        public string Name { get; set; } = string.Empty;
        public string ParamFile { get; set; } = string.Empty;
        public string ParamFile_Eng { get; set; } = string.Empty;
        public string AlarmFile { get; set; } = string.Empty;
        public string AlarmFile_Eng { get; set; } = string.Empty;
        public string ControlFile { get; set; } = string.Empty;
    }

    /// <summary>One device of DeviceSetting.ini: CommMode 0 is Modbus TCP (IpAddress, Port), else RTU on PortName.</summary>
    public class DeviceSettings : INotifyPropertyChanged
    {
        private bool enabled;

        public int DeviceNo { get; set; }
        public string Name { get; set; } = string.Empty;
        public int CommMode { get; set; }
        public string IpAddress { get; set; } = "127.0.0.1";
        public int Port { get; set; } = 502;
        public string PortName { get; set; } = string.Empty;
        public byte SlaveAddress { get; set; } = 1;
        public int BaudRate { get; set; } = 9600;
        public int DataBits { get; set; } = 8;
        public string Parity { get; set; } = "None";
        /// <summary>0 one, 1 one and a half, 2 two stop bits.</summary>
        public int StopBits { get; set; }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled != value)
                {
                    enabled = value;
                    OnPropertyChanged();
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
