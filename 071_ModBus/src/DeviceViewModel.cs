/*
 * Wraps one Modbus device for a WPF UI. It sets up an EasyModbus client over TCP or a serial port
 * from DeviceSettings, loads parameter and alarm definitions from JSON files and control
 * definitions from a CSV, and reads or writes holding registers with scaling for each parameter.
 * Init loads the files, connects, and starts a one-second DispatcherTimer. Each tick of that timer
 * starts a background thread that reconnects and reports the start and end of each connection
 * outage to the state log. Turning Settings.Enabled on or off calls Init or clears the loaded
 * lists. Properties such as ReadCurParam, WriteCurParam, ReadAllParam and Connect act as commands,
 * so getting or setting them does Modbus I/O.
 */
using System;
using System.Threading;
using System.Windows.Threading;
using System.Windows;
using System.Collections.Generic;
using System.ComponentModel;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using System.Collections.ObjectModel;
using EasyModbus;
using System.IO;
using Newtonsoft.Json;
using System.Text;
using System.Linq;
using System.IO.Ports;

namespace ModBus
{
    public class DeviceViewModel : IDisposable
    {
        /// <summary>
        /// Backing index for CurParamIndex; it is only changed to values that are valid positions
        /// in ParamInfos.
        /// </summary>
        int curParamIndex = 0;
        public int AlarmLevel { get; set; } = 2;
        string alarmInfo = string.Empty;
        public string ErrorInfo { get; set; } = string.Empty;
        public List<string> ActiveAlarms = new List<string>();

        /// <summary>
        /// Hooks the client's traffic events so ReceiveData and SendData always hold the last
        /// frame. It prepares the state timer without starting it, because only Init starts it. It
        /// subscribes to the given settings instance so that toggling Enabled drives Init or clears
        /// the lists.
        /// </summary>
        public DeviceViewModel(DeviceSettings settings)
        {
            ModbusClient = new ModbusClient();
            ModbusClient.ReceiveDataChanged += new ModbusClient.ReceiveDataChangedHandler(UpdateReceiveData);
            ModbusClient.SendDataChanged += new ModbusClient.SendDataChangedHandler(UpdateSendData);
            ModbusClient.ConnectedChanged += new ModbusClient.ConnectedChangedHandler(UpdateConnectedChanged);

            stateTimer.Tick += new EventHandler(stateTimer_Tick);
            stateTimer.Interval = TimeSpan.FromSeconds(1);

            Settings = settings;
            Settings.PropertyChanged += Settings_PropertyChanged;
        }

        /// <summary>
        /// Only the Enabled property matters here. Enabling reloads the definition files and
        /// reconnects through Init. Disabling only clears the parameter and alarm lists: the
        /// connection and timer keep running, and GetDeviceState then closes any shown failure
        /// state.
        /// </summary>
        private void Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                if (Settings.Enabled)
                {
                    Init();
                }
                else
                {
                    ParamInfos.Clear();
                    AlarmInfos.Clear();
                }
            }
        }

        /// <summary>
        /// The finalizer does nothing, so the client, timer and state message are only released
        /// through Dispose.
        /// </summary>
        ~DeviceViewModel()
        {

        }

        string paramFile = string.Empty;
        string alarmFile = string.Empty;
        string controlFile = string.Empty;
        /// <summary>
        /// Changing the path does not reload anything; Init reads ParamFile, so the path must be
        /// set before Init or before Enabled is turned on.
        /// </summary>
        public string ParamFile
        {
            get { return paramFile; }
            set
            {
                if (paramFile != value)
                {
                    paramFile = value;
                    OnPropertyChanged("ParamFile");
                }
                
            }
        }

        /// <summary>
        /// Like ParamFile, this path is only read when Init runs.
        /// </summary>
        public string AlarmFile
        {
            get { return alarmFile; }
            set
            {
                if (alarmFile != value)
                {
                    alarmFile = value;
                    OnPropertyChanged("AlarmFile");
                }
            }
        }

        /// <summary>
        /// Only ReadControlInfo, called with an explicit path, consumes control definitions; Init
        /// does not read this path.
        /// </summary>
        public string ControlFile
        {
            get { return controlFile; }
            set
            {
                if (controlFile != value)
                {
                    controlFile = value;
                    OnPropertyChanged("ControlFile");
                }
            }
        }

        public int CurAlarmTime { get; set; } = 0;

        DeviceSettings settings = new DeviceSettings();
        /// <summary>
        /// Replacing the instance here does not move the PropertyChanged subscription made in the
        /// constructor, which stays on the original settings object.
        /// </summary>
        public DeviceSettings Settings
        {
            get { return settings; }
            set
            {
                if (!ReferenceEquals(settings, value))
                {
                    settings = value;
                    OnPropertyChanged("Settings");
                }
            }
        }

        /// <summary>
        /// Kept as the same collection instance during reloads: ReadParam clears and refills it, so
        /// bound views receive change notifications instead of losing their source.
        /// </summary>
        ObservableCollection<ParamInfo> paramInfos = new ObservableCollection<ParamInfo>();
        public ObservableCollection<ParamInfo> ParamInfos
        {
            get { return paramInfos; }
            set
            {
                if (!ReferenceEquals(paramInfos, value))
                {
                    paramInfos = value;
                    OnPropertyChanged("ParamInfos");
                }
            }
        }  

        public ParamInfo CurParam { get; set; }

        /// <summary>
        /// Out-of-range values are ignored without error. For example, with 3 parameters, setting 3
        /// or -1 leaves both the index and CurParam unchanged. Setting 2 selects the third item.
        /// </summary>
        public int CurParamIndex
        {
            get { return curParamIndex; }
            set 
            {
                if (value > -1 && value < ParamInfos.Count)
                {
                    curParamIndex = value;
                    CurParam = ParamInfos[curParamIndex];
                }
            }
        }

        /// <summary>
        /// Write-only trigger. Assigning true reads every Read-type parameter from the device
        /// synchronously on the caller's thread. Assigning false does nothing.
        /// </summary>
        public bool ReadAllParam
        {
            set
            {
                if (value)
                {
                    ReadParamInfo(this);
                }
            }
        }

        /// <summary>
        /// Each get performs a Modbus read and overwrites CurParam.CurValue. It returns the new
        /// value, or an empty string when nothing is selected, the device is disconnected, or the
        /// read fails.
        /// </summary>
        public string ReadCurParam
        {
            get
            {
                if (CurParam!=null)
                { 
                    if (ReadData(this, CurParam.FunctionCode, CurParam))
                    {
                        return CurParam.CurValue;
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// The new text is stored in CurParam.CurValue before the write is attempted, so the shown
        /// value changes even when the device is disconnected or the write fails. Null or empty
        /// input is ignored.
        /// </summary>
        public string WriteCurParam
        {
            set
            {
                if (CurParam != null && !string.IsNullOrEmpty(value))
                {
                    CurParam.CurValue = value;
                    WriteData(this, CurParam.FunctionCode, CurParam);
                }
            }
        }

        /// <summary>
        /// Filled from the alarm JSON file by ReadAlarmInfo and cleared when the device is
        /// disabled.
        /// </summary>
        List<AlarmInfo> _alarmInfos = new List<AlarmInfo>();
        public List<AlarmInfo> AlarmInfos
        {
            get { return _alarmInfos; }
            set
            {
                if (!ReferenceEquals(_alarmInfos, value))
                {
                    _alarmInfos = value;
                }
            }
        }

        /// <summary>
        /// Control, alarm and monitor lists are filled only by ReadControlInfo, which sorts CSV
        /// rows into them by parameter number.
        /// </summary>
        List<ParamInfo> controls = new List<ParamInfo>();
        public List<ParamInfo> Controls
        {
            get { return controls; }
            set
            {
                if (!ReferenceEquals(controls, value))
                {
                    controls = value;
                }
            }
        }

        List<ParamInfo> alarms = new List<ParamInfo>();
        public List<ParamInfo> Alarms
        {
            get { return alarms; }
            set
            {
                if (!ReferenceEquals(alarms, value))
                {
                    alarms = value;
                }
            }
        }

        List<ParamInfo> monitors = new List<ParamInfo>();
        public List<ParamInfo> Monitors
        {
            get { return monitors; }
            set
            {
                if (!ReferenceEquals(monitors, value))
                {
                    monitors = value;
                }
            }
        }

        List<ParamInfo> readControls = new List<ParamInfo>();
        public List<ParamInfo> ReadControls
        {
            get { return readControls; }
            set { readControls = value; }
        }

        List<ParamInfo> writeControls = new List<ParamInfo>();
        public List<ParamInfo> WriteControls
        {
            get { return writeControls; }
            set { writeControls = value; }
        }

        /// <summary>
        /// Ticks on the UI dispatcher every second once Init has started it. Each tick only
        /// launches the background state check.
        /// </summary>
        DispatcherTimer stateTimer = new DispatcherTimer();
        /// <summary>
        /// Live status reported by the client; it is read fresh on every access rather than cached.
        /// </summary>
        public bool IsConnected
        {
            get { return (ModbusClient != null && ModbusClient.Connected); }
        }

        /// <summary>
        /// Holds the most recent state-check thread so that a new one is not started while the
        /// previous one is still running.
        /// </summary>
        Thread stateThread;
        
        /// <summary>
        /// True while a connection-failure state has been posted with StateIn and not yet closed
        /// with StateOut. It makes each outage produce one StateIn and one StateOut rather than a
        /// message every second.
        /// </summary>
        bool isShowDeviceState = false;

        bool alarmOn = false;
        public bool AlarmOn
        {
            get { return alarmOn; }
            set 
            {
                if (value!=alarmOn)
                {
                    alarmOn = value;
                }
            }
        }

        public int AlarmCode { get; set; }

        public string AlarmInfo
        {
            get { return alarmInfo; }
            set
            {
                if (value != alarmInfo)
                {
                    alarmInfo = value;
                }
            }
        }

        public bool ErrorOn { get; set; }
        public int ErrorCode { get; set; }
   
        /// <summary>
        /// Each traffic event replaces these strings, so they hold only the most recent frame and
        /// not a history.
        /// </summary>
        public string ReceiveData { get; set; }
        public string SendData { get; set; }

        /// <summary>
        /// Write-only command. True connects only when not already connected, and false disconnects
        /// only when connected. Exceptions from the client's Connect are not caught here.
        /// </summary>
        public bool Connect
        {
            set
            {
                if (value)
                {
                    if (ModbusClient!=null&&!IsConnected)
                    {
                        ModbusClient.Connect();
                    }
                }
                else
                {
                    if (ModbusClient!=null&&IsConnected)
                    {
                        CLogHelper.InsTance.Inner("Connect",null);
                        ModbusClient.Disconnect();
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing while the device is disabled. CommMode 0 selects TCP and clears SerialPort.
        /// Any other value configures the serial line, and the unit identifier is set only in that
        /// branch. A connect failure is logged rather than thrown. The timer is started whether or
        /// not the connection succeeded, so the background check keeps retrying every second.
        /// </summary>
        public void Init()
        {
            if (!Settings.Enabled)
                return;
            ReadParam(ParamFile);
            ReadAlarmInfo(AlarmFile);

            if (Settings.CommMode == 0)
            {
                ModbusClient.IPAddress = settings.IpAddress;
                ModbusClient.Port = settings.Port;
                ModbusClient.SerialPort = null;
            }
            else
            {
                ModbusClient.SerialPort = settings.PortName;
                ModbusClient.UnitIdentifier = settings.SlaveAddress;
                ModbusClient.Baudrate = settings.BaudRate;
                ModbusClient.DataBits = settings.DataBits;
                // A parity string other than Odd, Even or None leaves the client's previous parity
                // in place.
                switch (settings.Parity)
                {
                    case "Odd":
                        ModbusClient.Parity = Parity.Odd;
                        break;
                    case "Even":
                        ModbusClient.Parity = Parity.Even;
                        break;
                    case "None":
                        ModbusClient.Parity = Parity.None;
                        break;
                }
                // Settings store stop bits as an index: 0 gives One, 1 gives OnePointFive and 2
                // gives Two. Any other number leaves the previous value.
                switch (settings.StopBits)
                {
                    case 0:
                        ModbusClient.StopBits = StopBits.One;
                        break;
                    case 1:
                        ModbusClient.StopBits = StopBits.OnePointFive;
                        break;
                    case 2:
                        ModbusClient.StopBits = StopBits.Two;
                        break;
                }
            }

            try
            {
                ModbusClient.Connect();
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message, null);
            }
            // Success is logged only when the client reports a connection; a failure here is
            // reported later by GetDeviceState.
            if (ModbusClient.Connected)
            {
                Log.Information(
                 string.Format(
                     Localizer.LS("ModBus.UI.ConnectOk", "[{0}]{1}:设备连接成功."), Settings.DeviceNo, Settings.Name), null);
            }

            stateTimer.Start();
        }

        private void UpdateReceiveData(object sender)
        {
            // BitConverter.ToString joins bytes with dashes, which become spaces. For example,
            // bytes 0x01 and 0x03 become "Rx: 01 03" followed by a newline.
            ReceiveData = "Rx: " + BitConverter.ToString(ModbusClient.receiveData).Replace("-", " ") + Environment.NewLine;
        }

        private void UpdateSendData(object sender)
        {
            SendData = "Tx: " + BitConverter.ToString(ModbusClient.sendData).Replace("-", " ") + Environment.NewLine;
        }

        private void UpdateConnectedChanged(object sender)
        {

        }

        public ModbusClient ModbusClient;

        /// <summary>
        /// Runs on the dispatcher thread. It pushes the possibly slow reconnect onto a worker
        /// thread, and it skips the tick if the previous check has not finished, so at most one
        /// check runs at a time.
        /// </summary>
        private void stateTimer_Tick(object sender, EventArgs e)
        {
            if (stateThread != null && stateThread.IsAlive)
                return;

            stateThread = new Thread(GetDeviceState);
            stateThread.Start();
        }

        /// <summary>
        /// Runs on a worker thread. The order of the steps matters: the reconnect attempt comes
        /// before the status checks, so a reconnect that succeeds in the same tick raises no
        /// failure state. The failure message text is built up front because both the StateIn and
        /// StateOut paths need it.
        /// </summary>
        public void GetDeviceState()
        {
            string msgInfo = string.Format(
                   Localizer.LS("ModBus.UI.ConnectFail", "[{0}]{1}:设备连接失败！"), Settings.DeviceNo, this.Settings.Name);
            //设备被禁用
            if (!this.Settings.Enabled && isShowDeviceState)
            {
                string errorMsg = string.Format(
                  Localizer.LS("ModBus.UI.ExitDeviceFault", "退出:{0}"), msgInfo);
                Bravevia.Phoenix.LogService.Log.StateOut("Information", "DeviceState", errorMsg, null);
                isShowDeviceState = false;
                return;
            }
            //设备未连接
            if (this.Settings.Enabled && !this.IsConnected)
            {
                //重新连接
                try
                {
                    ModbusClient.Connect();
                }
                catch (Exception ex)
                {
                    Log.Inner(ex.Message, null);
                }
            }
            //设备开启，未连接
            if (this.Settings.Enabled && !this.IsConnected && !isShowDeviceState)
            {
                // Posted only on the first tick of an outage; isShowDeviceState suppresses repeats
                // until the connection returns.
                Bravevia.Phoenix.LogService.Log.StateIn("Error", "DeviceState", msgInfo, null);
                isShowDeviceState = true;
            }
            //设备开启，已连接
            if (this.Settings.Enabled && this.IsConnected && this.isShowDeviceState)
            {
                // The connection has come back after a posted failure, so the failure state is
                // closed and the flag is reset for the next outage.
                string errorMsg = string.Format(
                      Localizer.LS("ModBus.UI.ExitDeviceFault", "退出:{0}"), msgInfo);
                Bravevia.Phoenix.LogService.Log.StateOut("Information", "DeviceState", errorMsg, null);
                isShowDeviceState = false;
            }
        }
        /// <summary>
        /// A missing file returns at once and leaves the current list untouched. Otherwise the list
        /// is cleared first, so a file that fails to parse leaves it empty. Any exception,
        /// including a JSON null that makes the loop fail, is logged rather than thrown.
        /// </summary>
        public void ReadParam(string paramFilePath)
        {
            if (!System.IO.File.Exists(paramFilePath))
            {
                return ;
            }
            try
            {
                this.ParamInfos.Clear();
                using (StreamReader sr = new StreamReader(paramFilePath, Encoding.Default, false))
                {
                    string watch = sr.ReadToEnd();

                    ObservableCollection<ParamInfo>  dd = JsonConvert.DeserializeObject<ObservableCollection<ParamInfo>>(watch);
                    foreach (var item in dd)
                    {
                        ParamInfos.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.ToString(), null);
            }
        }

        /// <summary>
        /// Overwrites the file with indented JSON in the same default encoding that ReadParam
        /// reads, so a saved file can be loaded back. It returns false and logs the error if
        /// serialization or writing fails.
        /// </summary>
        public bool SaveParam(string paramFilePath)
        {
            try
            {
                string str = JsonConvert.SerializeObject(ParamInfos, Formatting.Indented);
                using (var sw = new StreamWriter(paramFilePath, false, System.Text.Encoding.Default))
                {
                    sw.Write(str);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ex.ToString(), null);
                return false;
            }
        }

        /// <summary>
        /// Same loading rules as ReadParam: a missing file keeps the current alarms, while a parse
        /// failure after the clear leaves the list empty and is logged.
        /// </summary>
        public void ReadAlarmInfo(string alarmFilePath)
        {
            if (!System.IO.File.Exists(alarmFilePath))
            {
                return;
            }
            try
            {
                AlarmInfos.Clear();
                using (StreamReader sr = new StreamReader(alarmFilePath, Encoding.Default, false))
                {
                    string watch = sr.ReadToEnd();

                    List<AlarmInfo> dd = JsonConvert.DeserializeObject<List<AlarmInfo>>(watch);
                    foreach (var item in dd)
                    {
                        AlarmInfos.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.ToString(), null);
            }
        }

        /// <summary>
        /// Reads a comma-separated file whose first line is a header. The three target lists are
        /// cleared before reading, even if a later row fails.
        /// </summary>
        public void ReadControlInfo(string controlFilePath)
        {
            if (!System.IO.File.Exists(controlFilePath))
            {
                return;
            }
            try
            {
                controls.Clear();
                monitors.Clear();
                alarms.Clear();

                using (System.IO.StreamReader sr = new System.IO.StreamReader(controlFilePath, Encoding.Default,false))
                {
                    int rowIndex = 0;
                    int startRow = 1;
                    // Peek returns -1 at the end of the stream, which ends the loop.
                    while (sr.Peek() > 0)
                    {
                        rowIndex++;
                        string[] datas = sr.ReadLine().Trim().Split(new char[] { ',' });
                        // With startRow 1, the condition is true from the second line onward,
                        // which skips the header. A row needs at least 7 fields; shorter rows are
                        // ignored silently.
                        if (rowIndex >= startRow + 1 && datas.Length > 6)
                        {
                            ParamInfo param = new ParamInfo();
                            param.ParamNo = datas[0].Trim();
                            param.Desc = datas[1].Trim();
                            param.Address = datas[2].Trim();
                            param.CurValue = datas[3].Trim();
                            param.PreValue = datas[3].Trim();
                            float mul = 1;
                            // Column 4 is the scale factor. TryParse leaves 0 when the cell does
                            // not parse, and the same holds for the bit columns below.
                            float.TryParse(datas[4], out mul);
                            param.Multiple = mul;

                            int beginBit = 1;
                            int.TryParse(datas[5].Trim(), out beginBit);
                            param.BeginBit = beginBit;
                            int endBit = 16;
                            int.TryParse(datas[6].Trim(), out endBit);
                            param.EndBit = endBit;

                            // The numeric form of the number is only used for the "greater than 8"
                            // monitor rule; the other rules compare the exact text.
                            int parNo = 0;
                            int.TryParse(param.ParamNo, out parNo);

                            // Rows are sorted by parameter number: 1 to 4 go to controls, 5 to 7
                            // and any number above 8 go to monitors, and 8 goes to alarms. For
                            // example, "12" parses to 12 and becomes a monitor. A row numbered 0
                            // or with non-numeric text matches no rule and is dropped, as is any
                            // row without an address.
                            if (param.ParamNo == "1" || param.ParamNo == "2" || param.ParamNo == "3" || param.ParamNo == "4")
                            {
                                if (!string.IsNullOrEmpty(param.Address))
                                {
                                    controls.Add(param);
                                }
                            }
                            if (param.ParamNo == "5" || param.ParamNo == "6" || param.ParamNo == "7" || parNo > 8)
                            {
                                if (!string.IsNullOrEmpty(param.Address))
                                {
                                    monitors.Add(param);
                                }
                            }
                            if (param.ParamNo == "8")
                            {
                                if (!string.IsNullOrEmpty(param.Address))
                                {
                                    alarms.Add(param);
                                }
                            }
                        }
                    }
                }
               
            }
            catch (Exception ex)
            {
                Log.Error(ex.ToString(), null);
            }
        }

        /// <summary>
        /// Reads only holding registers. Any other function code, a disconnected device or an empty
        /// address returns false without any I/O. On success the decoded, scaled value is stored as
        /// text in param.CurValue and true is returned.
        /// </summary>
        public bool ReadData(DeviceViewModel device, FunctionCodeFlag functionCode, ParamInfo param)
        {
           
            if (device == null || device.ModbusClient == null || !device.IsConnected)
                return false;

            if (string.IsNullOrEmpty(param.Address))
                return false;

            bool ok = false;
            try
            {
                float cur = 0;
                float.TryParse(param.CurValue, out cur);
                
                // The register count follows the data type: 1 for short, 2 for int and float, and
                // 4 for long and double. For strings the scale factor is reused as a length,
                // giving 2 registers per unit; for example, Multiple 5 reads 10 registers.
                int regNum = 1;
                switch (param.DataType)
                {
                    case DataTypeFlag.VInt:
                        regNum = 2;
                        break;
                    case DataTypeFlag.VFloat:
                        regNum = 2;
                        break;
                    case DataTypeFlag.VLong:
                        regNum = 4;
                        break;
                    case DataTypeFlag.VDouble:
                        regNum = 4;
                        break;
                    case DataTypeFlag.VString:
                        regNum = 2 * int.Parse(Math.Round(param.Multiple).ToString());
                        break;
                    case DataTypeFlag.VShort:
                        regNum = 1;
                        break;
                    default:
                        break;
                }
                int add = 0;
                // An address that does not parse becomes register 0.
                int.TryParse(param.Address, out add);

                try
                {
                    if (functionCode == FunctionCodeFlag.HoldingRegisters)
                    {

                        var outPut = device.ModbusClient.ReadHoldingRegisters(add, regNum); //注意地址偏移量 读取值         
                        // An empty reply counts as a failure, and CurValue keeps its previous
                        // text.
                        if (outPut.Length == 0)
                        {
                            return false;
                        }
                        switch (param.DataType)
                        {
                            case DataTypeFlag.VShort:
                                // Raw values are multiplied by Multiple. For example, a raw 250
                                // with Multiple 0.1 is stored as "25".
                                param.CurValue = (outPut[0] * param.Multiple).ToString();
                                ok = true;
                                break;
                            case DataTypeFlag.VInt:
                                int a = ModbusClient.ConvertRegistersToInt(outPut, ModbusClient.RegisterOrder.LowHigh);
                                param.CurValue = (a * param.Multiple).ToString();
                                ok = true;
                                break;
                            case DataTypeFlag.VFloat:
                                float fVal = ModbusClient.ConvertRegistersToFloat(outPut, ModbusClient.RegisterOrder.LowHigh);
                                param.CurValue = (fVal * param.Multiple).ToString();
                                ok = true;
                                break;
                            case DataTypeFlag.VLong:
                                long value = ModbusClient.ConvertRegistersToLong(outPut, ModbusClient.RegisterOrder.LowHigh);
                                param.CurValue = (value * param.Multiple).ToString();
                                ok = true;
                                break;
                            case DataTypeFlag.VDouble:
                                // Unlike the int, float and long cases, this conversion is called
                                // without a register order argument.
                                double dval = ModbusClient.ConvertRegistersToDouble(outPut);
                                param.CurValue = (dval * param.Multiple).ToString();
                                ok = true;
                                break;
                            case DataTypeFlag.VString:
                                // String values are stored as decoded, with no scaling applied.
                                string str = ModbusClient.ConvertRegistersToString(outPut, 0, regNum);
                                param.CurValue = str;
                                ok = true;
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        ok = false;
                    }
                }
                catch (Exception ex)
                {
                    CLogHelper.InsTance.Inner("ReadData Error:" + ex.Message + ex.StackTrace, null);
                    Log.Inner("ReadData Error:" + ex.Message + ex.StackTrace, null);
                }
            }
            catch(Exception ex)
            {
                ok = false;
                Log.Error(ex.Message, null);
            }

            return ok;
                     
        }

        /// <summary>
        /// Does the inverse of ReadData for holding registers: it parses CurValue, divides by
        /// Multiple, and writes the registers at the parsed address (0 if the address does not
        /// parse). It has the same early false returns for a disconnected device or an empty
        /// address.
        /// </summary>
        public bool WriteData(DeviceViewModel device, FunctionCodeFlag functionCode, ParamInfo param)
        {
            if (device == null || device.ModbusClient == null || !device.IsConnected)
                return false;

            if (string.IsNullOrEmpty(param.Address))
                return false;

            bool ok = false;
            try
            {
                int add = 0;
                int.TryParse(param.Address, out add);

                try
                {             
                    if (functionCode == FunctionCodeFlag.HoldingRegisters)
                    {
                        switch (param.DataType)
                        {
                            case DataTypeFlag.VShort:
                                // The integer types parse CurValue as an integer, so text that
                                // does not parse, such as "25.5", becomes 0 before scaling.
                                Int16 val = 0;
                                Int16.TryParse(param.CurValue, out val);
                                // The division is skipped when Multiple is 0. For example, "25"
                                // with Multiple 0.1 writes 250, which matches the 250-to-25
                                // scaling in ReadData.
                                if (param.Multiple != 0)
                                {
                                    val = (Int16)(val / param.Multiple);
                                }
                                device.ModbusClient.WriteSingleRegister(add, val);
                                ok = true;
                                break;
                            case DataTypeFlag.VInt:
                                Int32 iVal = 0;
                                Int32.TryParse(param.CurValue, out iVal);
                                if (param.Multiple != 0)
                                {
                                    iVal = (int)(iVal / param.Multiple);
                                }
                               device.ModbusClient.WriteMultipleRegisters(add, ModbusClient.ConvertIntToRegisters(iVal));
                                ok = true;
                                break;
                            case DataTypeFlag.VLong:
                                long lval = 0;
                                long.TryParse(param.CurValue, out lval);
                                if (param.Multiple != 0)
                                {
                                    lval = (long)(lval / param.Multiple);
                                }
                                device.ModbusClient.WriteMultipleRegisters(add, ModbusClient.ConvertLongToRegisters(lval));

                                ok = true;
                                break;
                            case DataTypeFlag.VFloat:
                                float fVal = 0;
                                float.TryParse(param.CurValue, out fVal);
                                if (param.Multiple != 0)
                                {
                                    fVal = (float)(fVal / param.Multiple);
                                }
                                device.ModbusClient.WriteMultipleRegisters(add, ModbusClient.ConvertFloatToRegisters(fVal));
                                ok = true;
                                break;
                            case DataTypeFlag.VDouble:
                                double dval = 0;
                                double.TryParse(param.CurValue, out dval);
                                if (param.Multiple != 0)
                                {
                                    dval = dval / param.Multiple;
                                }
                                device.ModbusClient.WriteMultipleRegisters(add, ModbusClient.ConvertDoubleToRegisters(dval));
                                ok = true;
                                break;
                            case DataTypeFlag.VString:
                                // For strings, Multiple is rounded and passed as the register
                                // count to ConvertStringToRegisters instead of being used as a
                                // scale.
                                int regNum = int.Parse(Math.Round(param.Multiple).ToString());
                                device.ModbusClient.WriteMultipleRegisters(add, ModbusClient.ConvertStringToRegisters(param.CurValue, regNum));
                                ok = true;
                                break;
                        }

                        ok = true;

                    }
                    else
                    {
                        ok = false;
                    }
                }
                catch (Exception ex)
                {
                    CLogHelper.InsTance.Inner("WriteData Error:" + ex.Message + ex.StackTrace, null);
                    Log.Inner("WriteData Error:" + ex.Message + ex.StackTrace, null);
                }
            }
            catch (Exception ex)
            {
                ok = false;
                Log.Error(ex.Message, null);
            }

            return ok;
        }

        /// <summary>
        /// Reads each parameter that has an address and is typed Read, one after another on the
        /// caller's thread. Each successful read updates that parameter's CurValue. Failures are
        /// ignored, so stale values remain.
        /// </summary>
        public void ReadParamInfo(DeviceViewModel device)
        {
            foreach (var param in device.ParamInfos)
            {
                if (!string.IsNullOrEmpty(param.Address))
                {
                    if (param.ParamType == ParamTypeFlag.Read)
                    {
                        device.ReadData(device, param.FunctionCode, param);
                    }
                }
            }

        }
   
        private void Export()
        {
           
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the PropertyChanged event declared in this class for the named property; nothing
        /// happens when there are no subscribers.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        #region IDisposable Support
        private bool disposedValue = false; // 要检测冗余调用
        /// <summary>
        /// Only the first call does work. It stops the timer so no new state checks start,
        /// disconnects if connected, and posts a StateOut for the device state, so a failure shown
        /// for this device is closed on shutdown.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    stateTimer.Stop();
                    if (ModbusClient != null && IsConnected)
                    {
                        ModbusClient.Disconnect();
                    }
                    string msgInfo = string.Format(
                      Localizer.LS("ModBus.UI.ConnectFail", "[{0}]{1}:设备连接失败!"), Settings.DeviceNo, this.Settings.Name);
                    string errorMsg = string.Format(
                      Localizer.LS("ModBus.UI.ExitDeviceFault", "退出:{0}"), msgInfo);
                    Bravevia.Phoenix.LogService.Log.StateOut("Information", "DeviceState", errorMsg, null);
                }
                disposedValue = true;
            }
        }

        /// <summary>
        /// Public entry point of the dispose pattern; it always passes true, because the finalizer
        /// never calls Dispose(false).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
