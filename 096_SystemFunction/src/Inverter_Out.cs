using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;

namespace SystemFunction
{
    /// <summary>
    /// InverterPort class
    /// </summary>
    public class InverterPort
    {
        /// <summary>
        /// Gets or sets the MD800ID
        /// </summary>
        public int MD800ID { get; set; }

        /// <summary>
        /// index
        /// </summary>
        int Index;

        /// <summary>
        /// Index is this port's position on its board, 0 to 7, and fills the {0} placeholder of
        /// every signal path.
        /// </summary>
        public InverterPort(int index)
        {
            Index = index;
        }

        /// <summary>
        /// Gets InverterAlarm
        /// </summary>
        public bool InverterAlarm
        {
            get
            {
                // A test value, when set, takes precedence over the hardware reading; setting it
                // back to null restores the live value.
                if (InverterAlarmTest.HasValue)
                    return InverterAlarmTest.Value;
                else
                    return InverterAlarmConcreteValue;
            }
        }

        /// <summary>
        /// Gets or sets the InverterAlarm Test
        /// </summary>
        public bool? InverterAlarmTest { get; set; }

        /// <summary>
        /// Gets the InverterAlarm Concrete value
        /// </summary>
        public bool InverterAlarmConcreteValue
        {
            get
            {
                object value;
                // For board 0, port 2 this reads "#InoMD800Exio.Axis2Status1". A failed read
                // counts as no alarm. The value must be a boxed Int32, or the cast throws.
                if (Phoenix.TryGetObject(string.Format(InverterPorts.GetInstance(MD800ID).AlarmPath, Index), out value))
                {
                    // Only an exact match counts. Alarm, zero speed and inverter-on all read the
                    // same Status1 word and are told apart only by the value compared.
                    if ((Int32)value != InverterPorts.GetInstance(MD800ID).AlarmValue)
                        return false;
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Gets InverterZeroSpeed
        /// </summary>
        public bool InverterZeroSpeed
        {
            get
            {
                // Same override rule as InverterAlarm.
                if (InverterZeroSpeedTest.HasValue)
                    return InverterZeroSpeedTest.Value;
                else
                    return InverterZeroSpeedConcreteValue;
            }
        }

        /// <summary>
        /// Gets or sets the ZeroSpeed Test
        /// </summary>
        public bool? InverterZeroSpeedTest { get; set; }

        /// <summary>
        /// Gets the InverterZeroSpeed Concrete value
        /// </summary>
        public bool InverterZeroSpeedConcreteValue
        {
            get
            {
                object value;
                if (Phoenix.TryGetObject(string.Format(InverterPorts.GetInstance(MD800ID).ZeroSpeedPath, Index), out value))
                {
                    if ((Int32)value != InverterPorts.GetInstance(MD800ID).ZeroSpeedValue)
                        return false;
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Gets  the InverterSpeedReach 
        /// </summary>
        public bool InverterSpeedReach
        {
            get
            {
                if (InverterSpeedReachTest.HasValue)
                    return InverterSpeedReachTest.Value;
                else
                    return InverterSpeedReachConcreteValue;
            }
        }

        /// <summary>
        /// Gets or sets the InverterSpeedReach Test
        /// </summary>
        public bool? InverterSpeedReachTest { get; set; }

        /// <summary>
        /// Gets the InverterSpeedReach Concrete value
        /// </summary>
        public bool InverterSpeedReachConcreteValue
        {
            get
            {
                object value;
                // Speed reach is the only signal read from the Status2 word.
                if (Phoenix.TryGetObject(string.Format(InverterPorts.GetInstance(MD800ID).SpeedReachPath, Index), out value))
                {
                    if ((Int32)value != InverterPorts.GetInstance(MD800ID).SpeedReachValue)
                        return false;
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Gets  or sets the InverterOn
        /// </summary>
        public bool InverterOn
        {
            get
            {
                if (InverterOnTest.HasValue)
                    return InverterOnTest.Value;
                else
                    return InverterOnConcreteValue;
            }
            set
            {
                // A set leaves InverterOnTest alone, so a test value still masks the result on the
                // next read.
                InverterOnConcreteValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the InverterOn Test
        /// </summary>
        public bool? InverterOnTest { get; set; }

        /// <summary>
        /// Gets or sets the InverterOn Concrete value
        /// </summary>
        public bool InverterOnConcreteValue
        {
            get
            {
                object value;
                // This reads the Status1 word rather than the MotionControl word the setter
                // writes, so a read reports the board's status, not the last command.
                if (Phoenix.TryGetObject(string.Format(InverterPorts.GetInstance(MD800ID).CheckInverterOnPath, Index), out value))
                {
                    if ((Int32)value != InverterPorts.GetInstance(MD800ID).CheckInverterOnValue)
                        return false;
                    return true;
                }
                else
                    return false;
            }
            set
            {
                // True writes InverterOnValue and false writes InverterOffValue, both to the same
                // MotionControl word. Each write is logged whether or not TrySetObject succeeded.
                if (value == true)
                {
                    Phoenix.TrySetObject(string.Format(InverterPorts.GetInstance(MD800ID).InverterOnPath, Index), InverterPorts.GetInstance(MD800ID).InverterOnValue);
                    Log.Inner(string.Format("Set{0}_value_{1}", string.Format(InverterPorts.GetInstance(MD800ID).InverterOnPath, Index), InverterPorts.GetInstance(MD800ID).InverterOnValue));
                }
                else
                {
                    Phoenix.TrySetObject(string.Format(InverterPorts.GetInstance(MD800ID).InverterOnPath, Index), InverterPorts.GetInstance(MD800ID).InverterOffValue);
                    Log.Inner(string.Format("Set{0}_value_{1}", string.Format(InverterPorts.GetInstance(MD800ID).InverterOnPath, Index), InverterPorts.GetInstance(MD800ID).InverterOffValue));
                }

            }
        }
    }

    /// <summary>
    /// InverterPorts class
    /// </summary>
    public class InverterPorts
    {
        /// <summary>
        /// This is the number of ports per board. Indexer ids 0 to 7 are valid, and any other id
        /// makes the array access throw.
        /// </summary>
        const int INVERTERCOUNT = 8;

        /// <summary>
        /// the instance dictionary
        /// </summary>
        private static Dictionary<int, InverterPorts> InstanceDic;

        /// <summary>
        /// the inverter ports
        /// </summary>
        private List<InverterPort> inverterPorts;

        /// <summary>
        /// Gets or sets the MD800 flag
        /// </summary>
        [XmlIgnore]
        public string MD800Flag
        {
            get
            {
                return mD800Flag;
            }
            set
            {
                mD800Flag = value;
            }
        }

        /// <summary>
        /// Gets the inverter ports
        /// </summary>
        [XmlIgnore]
        public InverterPort[] InverterPort
        {
            get
            {
                // The list is built once. Every access returns a new array copy, but the
                // InverterPort objects in it are shared.
                if (inverterPorts != null)
                    return inverterPorts.ToArray();

                inverterPorts = new List<InverterPort>();
                for (int i = 0; i < INVERTERCOUNT; i++)
                {
                    InverterPort port = new InverterPort(i);
                    // A port keeps only the board id and looks its board up through GetInstance on
                    // every read or write.
                    port.MD800ID = this.ThisID;
                    inverterPorts.Add(port);
                }

                return inverterPorts.ToArray();
            }
        }

        /// <summary>
        /// Each indexer call copies the port list into a new array.
        /// </summary>
        [XmlIgnore]
        public InverterPort this[int id]
        {
            get
            {
                return this.InverterPort[id];
            }
        }

        /// <summary>
        /// mD800Flag
        /// </summary>
        private string mD800Flag = "#InoMD800Exio";

        /// <summary>
        /// Gets or sets the CheckInverterOn Value
        /// </summary>
        public int CheckInverterOnValue { get; set; } = 1;

        /// <summary>
        /// checkInverterOn
        /// </summary>
        private string checkInverterOnPath = string.Empty;

        /// <summary>
        /// Gets or sets the Alarm Value
        /// </summary>
        public int AlarmValue { get; set; } = 5;

        /// <summary>
        /// alarmPath
        /// </summary>
        private string alarmPath = string.Empty;

        /// <summary>
        /// Gets or sets the ZeroSpeed Value
        /// </summary>
        public int ZeroSpeedValue { get; set; } = 3;

        /// <summary>
        /// zeroSpeed
        /// </summary>
        private string zeroSpeedPath = string.Empty;

        /// <summary>
        /// Gets or sets the SpeedReach Value
        /// </summary>
        public int SpeedReachValue { get; set; } = 25;

        /// <summary>
        /// speed reach path
        /// </summary>
        private string speedReachPath = string.Empty;

        /// <summary>
        /// Gets or sets the InverterOn Value
        /// </summary>
        public int InverterOnValue { get; set; } = 1;

        /// <summary>
        /// inverter Enable
        /// </summary>
        private string inverterOnPath = string.Empty;

        public int InverterOffValue { get; set; } = 6;

        /// <summary>
        /// Initializes a new instance of the <see cref="InverterPorts"/> class
        /// </summary>
        private InverterPorts()
        {
        }

        /// <summary>
        /// The board id selects the MD800 flag and the settings file name.
        /// </summary>
        public int ThisID { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="InverterPorts"/> class
        /// </summary>
        private InverterPorts(int id)
        {
            ThisID = id;

            // Board 0 uses the bare flag, and other boards get a suffix, so id 2 gives
            // "#InoMD800Exio_2".
            if (id == 0)
            {
                MD800Flag = "#InoMD800Exio";
            }
            else
            {
                MD800Flag = "#InoMD800Exio_" + id;
            }
        }

        /// <summary>
        /// Gets the instance for an id
        /// </summary>
        /// <param name="i">the id</param>
        public static InverterPorts GetInstance(int i)
        {
            // There is one instance per id, created on first request; any int is accepted as an
            // id.
            if (InstanceDic == null)
            {
                InstanceDic = new Dictionary<int, InverterPorts>();
            }

            if (!InstanceDic.ContainsKey(i))
            {
                InstanceDic.Add(i, new InverterPorts(i));
            }

            return InstanceDic[i];
        }

        /// <summary>
        /// Sets a value indicating whether init
        /// </summary>
        public bool Init
        {
            set
            {
                // Only assigning true loads the settings; false is ignored.
                if (!value)
                {
                    return;
                }

                // With no file, the current values and defaults stay in place.
                if (!File.Exists(this.SaveFilePath))
                {
                    return;
                }

                object o = XmlProvider.LoadFromXml(this.SaveFilePath, this.GetType());
                // Values are copied onto the registered instance for ThisID, so a separate object
                // with the same id still updates the shared one.
                if (o is InverterPorts)
                {
                    InverterPorts p = o as InverterPorts;

                    InverterPorts portsInstance = GetInstance(ThisID);
                    portsInstance.AlarmPath = p.AlarmPath;
                    portsInstance.AlarmValue = p.AlarmValue;

                    portsInstance.ZeroSpeedPath = p.ZeroSpeedPath;
                    portsInstance.ZeroSpeedValue = p.ZeroSpeedValue;

                    portsInstance.SpeedReachPath = p.SpeedReachPath;
                    portsInstance.SpeedReachValue = p.SpeedReachValue;

                    portsInstance.InverterOnPath = p.InverterOnPath;
                    portsInstance.InverterOnValue = p.InverterOnValue;
                    portsInstance.CheckInverterOnValue = p.CheckInverterOnValue;
                    portsInstance.InverterOffValue = p.InverterOffValue;

                }
            }
        }

        /// <summary>
        /// Sets a value indicating whether save
        /// </summary>
        public bool Save
        {
            set
            {
                if (!value)
                {
                    return;
                }
                // Only assigning true saves the settings.
                this.SaveFile(this.SaveFilePath);
            }
        }

        /// <summary>
        /// save the data file
        /// </summary>
        /// <param name="filePath">the file path</param>
        private void SaveFile(string filePath)
        {
            try
            {
                // The registered instance for ThisID is written. Failures are logged, not thrown.
                XmlProvider.SaveToXml(this.SaveFilePath, GetInstance(ThisID), this.GetType());
            }
            catch (Exception exp)
            {
                Log.Error("InverterPorts_SaveFile:" + exp.Message);
            }
        }

        /// <summary>
        /// Gets  save file path
        /// </summary>
        [XmlIgnore]
        public string SaveFilePath
        {
            get
            {
                // Id 1 gives OEMConfigDir followed by "InverterPorts1.xml". No separator is
                // inserted, so OEMConfigDir must end with one.
                return Phoenix.G.Setting.OEMConfigDir + "InverterPorts" + ThisID + ".xml";
            }
        }

        /// <summary>
        /// Gets or sets the CheckInverterOnPath
        /// </summary>
        public string CheckInverterOnPath
        {
            get
            {
                // The getter always builds from MD800Flag, keeping {0} for the port index, so
                // board 1 gives "#InoMD800Exio_1.Axis{0}Status1".
                return this.mD800Flag + ".Axis{0}Status1";
            }
            set
            {
                this.checkInverterOnPath = value;
            }
        }
        /// <summary>
        /// Gets or sets the InverterAlarmPath
        /// </summary>
        public string AlarmPath
        {
            get
            {
                // This is the same Status1 word as CheckInverterOnPath.
                return this.mD800Flag + ".Axis{0}Status1";
            }
            set
            {
                this.alarmPath = value;
            }
        }

        /// <summary>
        /// Gets or sets the InverterZeroSpeedPath
        /// </summary>
        public string ZeroSpeedPath
        {
            get
            {
                // This is the same Status1 word as CheckInverterOnPath.
                return this.mD800Flag + ".Axis{0}Status1";
            }
            set
            {
                this.zeroSpeedPath = value;
            }
        }

        /// <summary>
        /// Gets or sets the SpeedReach value path
        /// </summary>
        public string SpeedReachPath
        {
            get
            {
                return this.mD800Flag + ".Axis{0}Status2";
            }
            set
            {
                this.speedReachPath = value;
            }
        }

        /// <summary>
        /// Gets or sets the InverterOnPath
        /// </summary>
        public string InverterOnPath
        {
            get
            {
                // This is the command word written by the InverterOnConcreteValue setter, separate
                // from the status words that are read.
                return this.mD800Flag + ".Axis{0}MotionControl";
            }
            set
            {
                this.inverterOnPath = value;
            }
        }
    }
}
