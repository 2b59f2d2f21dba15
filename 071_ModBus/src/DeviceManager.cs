/*
 * Keeps the configured Modbus devices, the per-language parameter, alarm and control file paths
 * for each device type, and a background loop that copies values between each connected device and
 * addresses reached through Phoenix. At construction it restores its own persisted parameters. It
 * then scans the config folder for JSON files to build DeviceConfigs, and reads the device
 * settings file to fill UsedDevices and pad Devices with placeholder entries. A 10 ms
 * DispatcherTimer starts Monitor on a worker thread whenever the previous pass has finished; each
 * pass reconnects devices, writes changed Phoenix values out with WriteMonitor and reads device
 * values and alarms back with ReadParam. Both directions share PreValue and PrePhoenixValue on
 * each ParamInfo, so a value that has just moved one way is not sent straight back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Microsoft.Win32;
using Newtonsoft.Json;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;

namespace ModBus
{
    /// <summary>
    /// Acts as a process-wide singleton and as a bindable view model; the bindable properties raise
    /// PropertyChanged so views track device lists and the current selection.
    /// </summary>
    public class DeviceManager : INotifyPropertyChanged, ISerializableObject
    {
        #region Fields

        /// <summary>
        /// Set by both the Instance getter and the constructor, so whichever instance was built
        /// last is the one Instance returns.
        /// </summary>
        private static DeviceManager instance = null;
        /// <summary>
        /// Ends with a separator, so it names the folder itself; both the config JSON files and the
        /// device settings file are resolved inside it.
        /// </summary>
        private static string DeviceFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"ModBusConfig\");
        /// <summary>
        /// Every used device followed by "None" placeholders up to MaxDeviceCount, giving the
        /// add-device view free slots to pick from.
        /// </summary>
        private ObservableCollection<DeviceViewModel> devices = new ObservableCollection<DeviceViewModel>();
        /// <summary>
        /// Only the real configured devices; Monitor polls this list and SaveDeviceSetting persists
        /// it.
        /// </summary>
        private ObservableCollection<DeviceViewModel> usedDevices = new ObservableCollection<DeviceViewModel>();
        private List<string> portNames = new List<string>();
        private List<string> deviceNames = new List<string>();
        /// <summary>
        /// Keyed by the first dot-separated part of each JSON file name and rebuilt by
        /// GetDeviceNames; ReadDeviceSetting looks device settings up here by Name.
        /// </summary>
        public Dictionary<string, DeviceConfigs> DeviceConfigs = new Dictionary<string, DeviceConfigs>();
        private DeviceViewModel currentSettingDevice;
        /// <summary>
        /// Starts at -1 and is only set to 0 once at least one used device has been loaded.
        /// </summary>
        private int curDeviceIndex = -1;
        private string deviceSettingFilePath = Path.Combine(DeviceFilePath, @"DeviceSetting.ini");
        /// <summary>
        /// Ticks on the dispatcher thread; it only starts the worker thread and does no device I/O
        /// itself.
        /// </summary>
        public DispatcherTimer ReadWriteTimer = new DispatcherTimer();
        /// <summary>
        /// Kept so a tick can see whether the previous Monitor pass is still running.
        /// </summary>
        public Thread ReadWriteThread;
        /// <summary>
        /// While true, Monitor returns at once, so no reads or writes happen during editing.
        /// </summary>
        public bool IsEditing;

        #endregion

        #region Property

        public string Name { get; set; }

        /// <summary>
        /// Write-only trigger: assigning true pulls stored values through PresistenceService into
        /// this object, then assigns Save so the result is written straight back; assigning false
        /// does nothing.
        /// </summary>
        public bool Load
        {
            set
            {
                if (!value)
                {
                    return;
                }

                SerializationContext context = SerializationContext.GetContext(this);
                context.Deserialize(PresistenceService.Load(this));
                Save = true;
            }
        }

        /// <summary>
        /// Write-only trigger: assigning true serializes this object's context and hands it to
        /// PresistenceService; false is ignored.
        /// </summary>
        public bool Save
        {
            set
            {
                if (!value)
                {
                    return;
                }

                SerializationContext context = SerializationContext.GetContext(this);
                PresistenceService.Save(this, context.Serialize());
            }
        }

        /// <summary>
        /// Creates a manager lazily on first use; because the constructor also assigns instance,
        /// code that constructs a manager directly replaces the shared one.
        /// </summary>
        public static DeviceManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DeviceManager();

                }
                return instance;
            }
        }

        public ObservableCollection<DeviceViewModel> Devices
        {
            get
            {
                return devices;
            }
            set
            {
                if (devices != value)
                {
                    devices = value;
                    OnPropertyChanged("Devices");
                }
            }
        }

        public ObservableCollection<DeviceViewModel> UsedDevices
        {
            get
            {
                return usedDevices;
            }
            set
            {
                if (usedDevices != value)
                {
                    usedDevices = value;
                    OnPropertyChanged("UsedDevices");
                }
            }
        }

        /// <summary>
        /// Computed from the index, so it can only be read after CurDeviceIndex points inside
        /// UsedDevices.
        /// </summary>
        public DeviceViewModel CurDevice => UsedDevices[CurDeviceIndex];

        /// <summary>
        /// Rebuilt from the registry on every read: each value under the SerialComm key holds one
        /// port name, and the list keeps the order GetValueNames returns.
        /// </summary>
        public List<string> PortNames
        {
            get
            {
                RegistryKey keyCom = Registry.LocalMachine.OpenSubKey("Hardware\\DeviceMap\\SerialComm");
                // With no serial ports mapped the key is absent, and the previously filled list is
                // returned as it was.
                if (keyCom == null)
                {
                    return portNames;
                }
                string[] sSubKeys = keyCom.GetValueNames();
                portNames.Clear();
                for (int i = 0; i < sSubKeys.Length; i++)
                {
                    portNames.Add((string)keyCom.GetValue(sSubKeys[i]));
                }
                return portNames;
            }
        }

        /// <summary>
        /// Parses file names of the form Name.kind.language.json; for example "Pump.alm.en-us.json"
        /// splits into four parts and sets AlarmFile_Eng on the "Pump" entry, while "Pump.json"
        /// only adds "Pump" to DeviceNames.
        /// </summary>
        private void GetDeviceNames()
        {
            if (!Directory.Exists(DeviceFilePath))
            {
                return;
            }
            // GetDirectoryName strips the trailing separator, so this opens the config folder
            // itself rather than its parent.
            DirectoryInfo TheFolder = new DirectoryInfo(Path.GetDirectoryName(DeviceFilePath));
            //遍历文件夹
            FileInfo[] fileInfos = TheFolder.GetFiles();
            // Both collections are cleared first, so each call reflects only the files present
            // now.
            deviceNames.Clear();
            this.DeviceConfigs.Clear();
            foreach (FileInfo fileInfo in fileInfos)
            {
                if (Path.GetExtension(fileInfo.Name).ToLower().Equals(".json"))
                {
                    // Split on every dot, so part 0 is the device type, part 1 the kind (pmt, alm
                    // or ctl) and part 2 the language tag; the extension is the last part.
                    var fileNameArray = fileInfo.Name.Split('.');
                    string fileName = Path.Combine(DeviceFilePath, fileInfo.Name);
                    if (fileNameArray.Length > 1 && deviceNames.IndexOf(fileNameArray[0].Trim()) < 0)
                    {
                        deviceNames.Add(fileNameArray[0].Trim());
                    }

                    // Fewer than three parts means there is no kind and language to map, so the
                    // file only contributes a device name.
                    if (fileNameArray.Length > 2)
                    {
                        DeviceConfigs config = null;
                        // Several files share one device type, so an existing entry is reused and
                        // each file fills in just its own path.
                        if (DeviceConfigs.ContainsKey(fileNameArray[0].Trim()))
                        {
                            config = DeviceConfigs[fileNameArray[0].Trim()];
                        }
                        else
                        {
                            config = new ModBus.DeviceConfigs();
                        }
                        config.Name = fileNameArray[0].Trim();
                        // Language matching ignores case, so "zh-CN" and "zh-cn" map to the same
                        // field; tags other than these two are ignored for pmt and alm files.
                        if (fileNameArray[1].ToLower().Equals("pmt") && fileNameArray[2].ToLower().Equals("zh-cn"))
                        {
                            config.ParamFile = fileName;
                        }
                        if (fileNameArray[1].ToLower().Equals("pmt") && fileNameArray[2].ToLower().Equals("en-us"))
                        {
                            config.ParamFile_Eng = fileName;
                        }
                        if (fileNameArray[1].ToLower().Equals("alm") && fileNameArray[2].ToLower().Equals("zh-cn"))
                        {
                            config.AlarmFile = fileName;
                        }
                        if (fileNameArray[1].ToLower().Equals("alm") && fileNameArray[2].ToLower().Equals("en-us"))
                        {
                            config.AlarmFile_Eng = fileName;
                        }
                        // Control files are not split by language, so any third part is accepted
                        // and the last such file found wins.
                        if (fileNameArray[1].ToLower().Equals("ctl"))
                        {
                            config.ControlFile = fileName;
                        }
                        // Stores the entry even when no kind matched, so an unknown kind still
                        // yields an entry with only Name set.
                        DeviceConfigs[config.Name] = config;
                    }
                }
            }
        }

        public List<string> DeviceNames => deviceNames;

        /// <summary>
        /// Write-only trigger: assigning true constructs a ModBusView without keeping a reference
        /// to it.
        /// </summary>
        public bool ShowDeviceViewDialog
        {
            set
            {
                if (value)
                {
                    new ModBusView();
                }
            }
        }

        /// <summary>
        /// The setter raises no check and also notifies CurDevice, because CurDevice is derived
        /// from this index.
        /// </summary>
        public int CurDeviceIndex
        {
            get
            {
                return curDeviceIndex;
            }
            set
            {
                curDeviceIndex = value;
                OnPropertyChanged("CurDeviceIndex");
                OnPropertyChanged("CurDevice");
            }
        }

        public DeviceViewModel CurrentSettingDevice
        {
            get { return currentSettingDevice; }
            set
            {
                currentSettingDevice = value;
                OnPropertyChanged("CurrentSettingDevice");
            }
        }
        private int repeatTimes = 3;
        /// <summary>
        /// Number of attempts for each read or write inside the retry loops; with 0 or less no
        /// attempt is made and a failure is logged straight away.
        /// </summary>
        [Param("Control"), Attr("Name", "${LS:ModBus.Param.RepeatTimes, 写数据重复次数}"), Attr("Desc", "${LS:ModBus.Param.RepeatTimes_Desc, 向设置写数据失败，重复写数据的次数。}"), Attr("Tag", "Manufacturer")]
        public int RepeatTimes
        {
            get
            {
                return this.repeatTimes;
            }
            set
            {
                if (value != this.repeatTimes)
                {
                    this.repeatTimes = value;
                }
            }
        }
        private int maxDeviceCount = 255;
        /// <summary>
        /// Target length of Devices; ReadDeviceSetting pads with placeholders until this count is
        /// reached, so a value below the used device count adds none.
        /// </summary>
        [Param("Control"), Attr("Name", "${LS:ModBus.Param.MaxDeviceCount, 最大设备数}"), Attr("Desc", "${LS:ModBus.Param.MaxDeviceCount_Desc, 允许连接的最大设备数。}"), Attr("Tag", "Manufacturer")]
        public int MaxDeviceCount
        {
            get
            {
                return this.maxDeviceCount;
            }
            set
            {
                if (value != this.maxDeviceCount)
                {
                    this.maxDeviceCount = value;
                }
            }
        }
        [Param("Control"), Attr("Name", "${LS:ModBus.Param.LogEnable, ModBus通讯日志}"), Attr("Desc", "${LS:ModBus.Param.LogEnable_Desc, 启用ModBus通讯日志。是: 开启；否: 不开启。}"), Attr("Tag", "Manufacturer")]
        public bool LogEnable
        {
            get
            {
                return EasyModbus.CLogHelper.InsTance.SaveLog;
            }
            set
            {
                EasyModbus.CLogHelper.InsTance.SaveLog = value;
            }
        }
        /// <summary>
        /// Polls an alarm stays on before it is logged; read by ReadParam as Phoenix.G.ModBusM (this manager).
        /// </summary>
        [Param("Control"), Attr("Name", "${LS:ModBus.Param.FrequencyAlarmFilteringTime, 报警过滤次数}"), Attr("Desc", "${LS:ModBus.Param.FrequencyAlarmFilteringTime_Desc, 设备报警持续的读取次数达到此值后才记录报警。}"), Attr("Tag", "Manufacturer")]
        public int FrequencyAlarmFilteringTime { get; set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Order matters: Load restores persisted settings first, and GetDeviceNames must fill
        /// DeviceConfigs before ReadDeviceSetting looks up file paths in it.
        /// </summary>
        public DeviceManager()
        {
            Name = "ModBusParam";
            // Registers this object under the name "ModBusParam" so the data manager can reach it
            // by that name.
            DataManager.DynManager.RegisteDynInstance(Name, this);
            Load = true;

            // Makes the Instance property return this object even when it was created directly
            // rather than through Instance.
            instance = this;
            this.GetDeviceNames();
            this.ReadDeviceSetting();

            ReadWriteTimer.Tick += new EventHandler(readTimer_Tick);
            // 0.01 s, so a new pass can start about every 10 ms once the previous worker thread
            // has finished.
            ReadWriteTimer.Interval = TimeSpan.FromSeconds(0.01);
            this.ReadWriteTimer.Start();
        }

        #endregion

        #region Method

        /// <summary>
        /// Keeps at most one Monitor pass alive: while the last thread is still running the tick
        /// does nothing, so slow device I/O just lowers the poll rate.
        /// </summary>
        private void readTimer_Tick(object sender, EventArgs e)
        {
            if (ReadWriteThread != null && ReadWriteThread.IsAlive)
            {
                return;
            }
            ReadWriteThread = new Thread(this.Monitor);
            ReadWriteThread.Start();
        }


        /// <summary>
        /// Runs on the worker thread; for each used device it first tries to connect, then writes
        /// and reads only if the device is connected now, so a device that fails to connect is
        /// skipped until the next pass.
        /// </summary>
        public void Monitor()
        {
            if (this.IsEditing)
            {
                return;
            }
            try
            {
                foreach (DeviceViewModel model in usedDevices)
                {
                    if (!model.IsConnected)
                    {
                        model.Connect = true;
                    }
                    if (model.IsConnected)
                    {
                        // Writing comes before reading, so a changed Phoenix value reaches the
                        // device and updates PreValue before ReadParam compares the device value
                        // against it.
                        this.WriteMonitor(model);
                        this.ReadParam(model);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sends Alarm, Monitor and Control parameters whose Phoenix value has changed since the
        /// last time it was seen; Heartbeat parameters are never written.
        /// </summary>
        public void WriteMonitor(DeviceViewModel device)
        {
            try
            {
                if (!device.IsConnected)
                {
                    return;
                }
                foreach (ParamInfo item in device.ParamInfos)
                {
                    if (item.ParamType == ParamTypeFlag.Alarm || item.ParamType == ParamTypeFlag.Monitor || item.ParamType == ParamTypeFlag.Control)
                    {
                        object phoenixValue;
                        // Parameters without a Phoenix address, or whose address cannot be
                        // resolved, are skipped.
                        if (!string.IsNullOrEmpty(item.PhoenixAddress) && Phoenix.TryGetObject(item.PhoenixAddress, out phoenixValue))
                        {
                            var curValue = phoenixValue.ToString();
                            // Boolean targets are mapped to the device form before comparing:
                            // "True" in any case becomes "1", anything else "0".
                            if (Phoenix.GetObjectType(item.PhoenixAddress).Name == "Boolean")
                            {
                                curValue = string.Compare(curValue, "true", true) == 0 ? "1" : "0";
                            }
                            // The comparison ignores case and is against PrePhoenixValue, which
                            // ReadParam also sets, so a value that was just read from the device
                            // into Phoenix is not written back.
                            if (string.Compare(curValue, item.PrePhoenixValue, true) != 0)
                            {
                                item.CurValue = curValue;
                                // The new value is recorded before the write is attempted, so a
                                // write that fails on every attempt is not retried on later passes
                                // unless the Phoenix value changes again.
                                item.PreValue = curValue;
                                item.PrePhoenixValue = curValue;
                                //开始下发参数
                                bool isOk = false;
                                int i = 0;
                                // Up to repeatTimes calls, sleeping 100 ms after each failed one;
                                // with the default of 3, a device that always fails costs three
                                // attempts and 300 ms before the warning.
                                while (i < repeatTimes && !isOk)
                                {
                                    isOk = device.WriteData(device, item.FunctionCode, item);
                                    i++;
                                    if (!isOk)
                                    {
                                        Thread.Sleep(100);
                                    }
                                }
                                if (!isOk)
                                {
                                    Log.Warning(string.Format(Localizer.LS("ModBus.UI.WriteError", "[{0}]{1},{2}={3}:向设备写数据失败！"), device.Settings.DeviceNo, device.Settings.Name, item.Address, item.CurValue));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the rest of this device's parameters for this pass; the
                // message goes through the localizer with itself as the fallback text.
                Log.Error(Localizer.LS(ex.Message, ex.Message));
            }
        }

        /// <summary>
        /// Handles one-off read requests queued in ReadControls with the same retry loop, then
        /// empties the queue whether each read succeeded or not.
        /// </summary>
        public void ReadMonitor(DeviceViewModel device)
        {
            try
            {
                if (!device.IsConnected || device.ReadControls.Count <= 0)
                {
                    return;
                }
                foreach (var item in device.ReadControls)
                {
                    bool isOk = false;
                    int i = 0;
                    while (i < repeatTimes && !isOk)
                    {
                        isOk = device.ReadData(device, item.FunctionCode, item);
                        i++;
                        if (!isOk)
                        {
                            Thread.Sleep(100);
                        }
                    }
                    if (!isOk)
                    {
                        Log.Warning(string.Format(Localizer.LS("ModBus.UI.ReadError", "[{0}]{1},{2}={3}:向设备读数据失败！"), device.Settings.DeviceNo, device.Settings.Name, item.Address, item.CurValue));
                    }
                }

                device.ReadControls.Clear();
            }
            catch
            {
                // The queue is emptied on an exception too, so a failing request is dropped rather
                // than retried on every later call.
                device.ReadControls.Clear();
            }
        }

        /// <summary>
        /// Control parameters are skipped; Monitor and Heartbeat values are copied from the device
        /// into Phoenix, and Alarm parameters are decoded into the device's alarm state with
        /// logging once an alarm persists.
        /// </summary>
        public void ReadParam(DeviceViewModel device)
        {
            try
            {
                if (!device.IsConnected || device.ParamInfos.Count <= 0)
                {
                    return;
                }

                foreach (ParamInfo item in device.ParamInfos)
                {
                    if (item.ParamType != ParamTypeFlag.Control)
                    {
                        if (item.ParamType == ParamTypeFlag.Monitor || item.ParamType == ParamTypeFlag.Heartbeat)
                        {
                            //读寄存器
                            bool isOk = false;
                            int i = 0;
                            // Same retry loop as in WriteMonitor: up to repeatTimes attempts with
                            // a 100 ms pause after each failure.
                            while (i < repeatTimes && !isOk)
                            {
                                isOk = device.ReadData(device, item.FunctionCode, item);
                                i++;
                                if (!isOk)
                                {
                                    Thread.Sleep(100);
                                }
                            }

                            if (isOk)
                            {
                                object phoenixValue;
                                // A value is pushed to Phoenix only when it differs from PreValue,
                                // so an unchanged register causes no Phoenix write on each poll.
                                if (item.PreValue != item.CurValue && !string.IsNullOrEmpty(item.PhoenixAddress) && Phoenix.TryGetObject(item.PhoenixAddress, out phoenixValue))
                                {
                                    item.PreValue = item.CurValue;
                                    // Setting PrePhoenixValue to the read value stops WriteMonitor
                                    // from sending this same value back to the device on the next
                                    // pass.
                                    item.PrePhoenixValue = item.CurValue;
                                    var curValue = item.CurValue;
                                    if (Phoenix.GetObjectType(item.PhoenixAddress).Name == "Boolean")
                                    {
                                        // Only "0" maps to "False"; any other register value, such
                                        // as "2", becomes "True".
                                        curValue = curValue == "0" ? "False" : "True";
                                    }
                                    Phoenix.SetObject(item.PhoenixAddress, curValue);
                                }
                            }
                            else
                            {
                                Log.Warning(string.Format(Localizer.LS("ModBus.UI.ReadError", "[{0}]{1},{2}={3}:向设备读数据失败！"), device.Settings.DeviceNo, device.Settings.Name, item.Address, item.CurValue));
                                // Disconnecting after a failed read makes Monitor call Connect on
                                // the next pass, so one unreachable register forces a reconnect.
                                device.ModbusClient.Disconnect();
                            }
                        }

                        // Alarm decoding only runs when the device type has alarm definitions
                        // loaded.
                        if (item.ParamType == ParamTypeFlag.Alarm && device.AlarmInfos.Count > 0)
                        {
                            //关闭报警
                            device.AlarmOn = false;
                            // The alarm state is reset before each read, so it stays off unless
                            // this read matches a defined alarm code.
                            device.AlarmCode = 0;
                            device.AlarmInfo = string.Empty;

                            // Read once without retries and without checking the result; if
                            // CurValue does not parse, the value is treated as 0.
                            device.ReadData(device, item.FunctionCode, item);
                            int curValueO = 0;
                            int.TryParse(item.CurValue, out curValueO);
                            // Binary text at least 16 characters long; for example a register
                            // value of 37 gives "0000000000100101".
                            string curValueB = Convert.ToString(curValueO, 2).PadLeft(16, '0');
                            // The bit span is capped so that at most 16 bits are taken.
                            int length = item.EndBit - item.BeginBit;
                            if (length > 15)
                            {
                                length = 15;
                            }
                            // Takes the lowest length+1 bits from the right; with BeginBit 0 and
                            // EndBit 3 the length is 3, so for 37 this gives "0101" and an alarm
                            // code of 5.
                            string curValueBit = curValueB.Substring(curValueB.Length - length-1, length+1);
                            int curValueE = Convert.ToInt32(curValueBit, 2);
                            // The decoded code is matched as text against each AlarmInfo's
                            // CurValue, and the first match wins.
                            var index = device.AlarmInfos.FindIndex(t => t.CurValue == curValueE.ToString());
                            if (index >= 0)
                            {
                                device.AlarmInfo = string.Format("[{0}]{1},{2}:{3}",device.Settings.DeviceNo,device.Settings.Name, device.AlarmInfos[index].FaultCode, device.AlarmInfos[index].FaultType);
                                //打开报警
                                device.AlarmOn = true;
                                device.AlarmCode = curValueE;
                                // Alarm levels 0, 1 and 2 pick the log state used below; other
                                // levels turn the alarm on but are never logged.
                                device.AlarmLevel = device.AlarmInfos[index].AlarmLevel;//0:information 1:warning 2:error
                                device.AlarmInfo = string.Format(Localizer.LS("ModBus.UI.DeviceAlarm", "{0}"), device.AlarmInfo);
                            }
                            // CurAlarmTime counts consecutive polls with an alarm on; the else
                            // branch resets it as soon as a poll finds no alarm.
                            if (device.AlarmOn)
                            {
                                device.CurAlarmTime++;
                                // An alarm already in ActiveAlarms is not logged again; a new
                                // alarm is logged when the count reaches
                                // FrequencyAlarmFilteringTime, for example on the third poll with
                                // a value of 3.
                                if (!device.ActiveAlarms.Contains(device.AlarmInfo) && device.CurAlarmTime >= Phoenix.G.ModBusM.FrequencyAlarmFilteringTime)
                                {
                                    device.ActiveAlarms.Add(device.AlarmInfo);
                                    switch (device.AlarmLevel)
                                    {
                                        case 0:
                                            Log.StateIn("Information", device.AlarmInfo, device.AlarmInfo);
                                            break;
                                        case 1:
                                            Log.StateIn("Warning", device.AlarmInfo, device.AlarmInfo);
                                            break;
                                        case 2:
                                            Log.StateIn("Error", device.AlarmInfo, device.AlarmInfo);
                                                // Only error-level alarms also raise the
                                                // "ModbusAlarm" emergency-stop source.
                                                Phoenix.SetObject(@"Phoenix.G.Ch0.EstopSource[""ModbusAlarm""]",true);
                                            break;
                                    }
                                    // The counter restarts after each logged alarm, so a different
                                    // alarm that follows must again last the full filter count.
                                    device.CurAlarmTime = 0;
                                }
                            }
                            else
                            {
                                // When the alarm clears, every logged alarm gets a matching
                                // StateOut and the "ModbusAlarm" emergency-stop source is cleared;
                                // with no active alarms nothing is logged or cleared.
                                foreach (var activeAlarm in device.ActiveAlarms)
                                {
                                    Log.StateOut("Information", activeAlarm, string.Format(Localizer.LS("ModBus.UI.ExitDeviceFault", "退出:{0}"), activeAlarm));
                                    Phoenix.SetObject(@"Phoenix.G.Ch0.EstopSource[""ModbusAlarm""]",false);
                                }
                                //关闭报警
                                device.CurAlarmTime = 0;
                                device.ActiveAlarms.Clear();
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds both device lists from the settings file, attaches file paths from
        /// DeviceConfigs, then pads Devices with placeholders; without the file the lists are not
        /// cleared and only padding runs.
        /// </summary>
        public void ReadDeviceSetting()
        {
            if (File.Exists(deviceSettingFilePath))
            {
                // The language is read once, and only "zh-CN" selects the Chinese parameter and
                // alarm files; every other language falls back to the English ones.
                string lang = Phoenix.G.Localizer.Lang;
                devices.Clear();
                usedDevices.Clear();
                List<DeviceSettings> deviceSettings = new List<DeviceSettings>();
                try
                {
                    using (StreamReader file = new StreamReader(deviceSettingFilePath, System.Text.Encoding.Default, false))
                    {
                        // An empty or "null" file yields an empty list; a read or parse error is
                        // logged and loading continues with no devices.
                        deviceSettings = JsonConvert.DeserializeObject<List<DeviceSettings>>(file.ReadToEnd()) ?? new List<DeviceSettings>();
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex.ToString());
                }
                DeviceViewModel device = null;
                foreach (var setting in deviceSettings)
                {
                    device = new DeviceViewModel(setting);
                    // A setting whose Name has no matching config entry is still added, but with
                    // no file paths assigned before Init.
                    if (this.DeviceConfigs.Count > 0 && this.DeviceConfigs.ContainsKey(setting.Name))
                    {
                        switch (lang)
                        {
                            case "zh-CN":
                                device.ParamFile = this.DeviceConfigs[setting.Name].ParamFile;
                                device.AlarmFile = this.DeviceConfigs[setting.Name].AlarmFile;
                                break;
                            case "en-US":
                            default:
                                device.ParamFile = this.DeviceConfigs[setting.Name].ParamFile_Eng;
                                device.AlarmFile = this.DeviceConfigs[setting.Name].AlarmFile_Eng;
                                break;
                        }
                        device.ControlFile = this.DeviceConfigs[setting.Name].ControlFile;
                    }
                    // Init runs after the file paths are set, so it sees the paths chosen for the
                    // current language.
                    device.Init();
                    Devices.Add(device);
                    UsedDevices.Add(device);
                }

                // Selects the first used device so CurDevice is readable once any device is
                // loaded.
                if (UsedDevices.Count > 0)
                {
                    this.CurDeviceIndex = 0;
                }
            }

            //添加空设备，供添加设备时使用，如果有1台设备,就添加254个，如果有100台，就添加155个
            while (devices.Count < maxDeviceCount)
            {
                var emptyDevice = new DeviceViewModel(new DeviceSettings());
                // Every placeholder gets the same number, the count of used devices; with 3 used
                // devices all 252 placeholders get DeviceNo 3.
                emptyDevice.Settings.DeviceNo = this.usedDevices.Count;
                emptyDevice.Settings.Name = "None";
                Devices.Add(emptyDevice);
            }
        }

        /// <summary>
        /// Writes only UsedDevices, so placeholders are never saved; the whole file is overwritten,
        /// and false means the write failed and was logged.
        /// </summary>
        public bool SaveDeviceSetting()
        {
            try
            {
                List<DeviceSettings> deviceSettings = new List<DeviceSettings>();
                foreach (DeviceViewModel model in UsedDevices)
                {
                    deviceSettings.Add(model.Settings);
                }
                var content = JsonConvert.SerializeObject(deviceSettings, Formatting.Indented);
                // Uses the same system default encoding as ReadDeviceSetting, so the file reads
                // back with the encoding it was written in.
                using (StreamWriter file = new StreamWriter(deviceSettingFilePath, false, System.Text.Encoding.Default))
                {
                    file.Write(content);
                }
                Log.Information(Localizer.LS("ModBus.UI.SaveDeviceSettingOk", "保存成功."));
                return true;
            }
            catch(Exception ex)
            {
                Log.Warning(Localizer.LS("ModBus.UI.SaveDeviceSettingFail", "保存失败！"));
                Log.Error(ex.ToString());
                return false;
            }
        }

        #endregion

        #region Command

        /// <summary>
        /// Each command is created once per manager and the getters below always return that same
        /// object.
        /// </summary>
        private ICommand refresh = new RefreshCommand();
        public ICommand Refresh => refresh;

        private ICommand import = new ImportCommand();
        public ICommand Import => import;

        private ICommand export = new ExportCommand();
        public ICommand Export => export;

        private ICommand setting = new SettingCommand();
        public ICommand Setting => setting;

        private ICommand add = new AddCommand();
        public ICommand Add => add;

        private ICommand delete = new DeleteCommand();
        public ICommand Delete => delete;
        
        private ICommand saveParameter = new SaveParameterCommand();
        public ICommand SaveParameter => saveParameter;

        #endregion

        #region Event

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached; callers pass the property name as a plain
        /// string, so a renamed property needs this argument changed too.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
