/*
 * Tests DeviceManager against a loopback ModbusSlave. Monitor registers must land in objects
 * registered under G names, and control values must go from those objects to the slave. Alarm bit
 * fields must raise an alarm and a warning log entry, then clear it. An empty device settings file
 * must give no used devices. xUnit builds the class once per test, so each test gets its own slave
 * and device, while DeviceManager.Instance is one shared singleton.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using ModBus;
using Xunit;

namespace Modbus.Tests
{
    /// <summary>
    /// Its properties are reached as "#MbProbe.Speed" and "#MbProbe.Setpoint" because the
    /// constructor registers it as G.MbProbe.
    /// </summary>
    public class MbProbe
    {
        public double Speed { get; set; }
        public int Setpoint { get; set; }
    }

    public class MbSettings
    {
        public int FrequencyAlarmFilteringTime { get; set; }
    }

    public class MbChannel
    {
        /// <summary>
        /// Registered as G.Ch0 with a "ModbusAlarm" entry that starts false.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, bool> EstopSource { get; } = new System.Collections.Generic.Dictionary<string, bool> { { "ModbusAlarm", false } };
    }

    public class MbLocalizer
    {
        public string Lang { get; set; } = "en-US";
    }

    public class DeviceManagerTests : IDisposable
    {
        private readonly ModbusSlave slave = new ModbusSlave();
        private readonly MbProbe probe = new MbProbe();
        private readonly DeviceViewModel device;
        private readonly DeviceManager manager;

        public DeviceManagerTests()
        {
            // Persistence is pointed at a folder under the temp directory before the manager
            // singleton is taken.
            PresistenceService.DataDir = Path.Combine(Path.GetTempPath(), "ModBusTests");
            Phoenix.SetObject("G.MbProbe", probe);
            Phoenix.SetObject("G.ModBusM", new MbSettings());
            Phoenix.SetObject("G.Ch0", new MbChannel());
            manager = DeviceManager.Instance;
            // DeviceNo 3 and Name "Drive" make up the "[3]Drive" prefix of the alarm text checked
            // below, and the port is the one the slave's listener was given.
            device = new DeviceViewModel(new DeviceSettings { DeviceNo = 3, Name = "Drive", IpAddress = "127.0.0.1", Port = slave.Port, Enabled = true });
            device.Init();
        }

        [Fact]
        public void MonitorsGoToTheirGPathsAndControlsComeFromThem()
        {
            device.ParamInfos.Add(new ParamInfo { Address = "5", DataType = DataTypeFlag.VShort, Multiple = 0.1f, ParamType = ParamTypeFlag.Monitor, PhoenixAddress = "#MbProbe.Speed" });
            device.ParamInfos.Add(new ParamInfo { Address = "6", DataType = DataTypeFlag.VShort, ParamType = ParamTypeFlag.Control, PhoenixAddress = "#MbProbe.Setpoint" });
            // With Multiple 0.1, the raw 123 read from register 5 becomes 12.3 in probe.Speed.
            slave.Holding[5] = 123;
            probe.Setpoint = 42;

            manager.ReadParam(device);
            // This pushes the control value 42 from probe.Setpoint into register 6.
            manager.WriteMonitor(device);

            Assert.Equal(12.3, probe.Speed, 3);
            Assert.Equal(42, slave.Holding[6]);
            // The monitored value just read is not written back.
            Assert.Equal(123, slave.Holding[5]);
            // An unchanged G value is not written again.
            slave.Holding[6] = 0;
            manager.WriteMonitor(device);
            Assert.Equal(0, slave.Holding[6]);
        }

        [Fact]
        public void AlarmBitsRaiseTheMatchingAlarmAndClearIt()
        {
            var states = new ConcurrentQueue<LogItem>();
            Log.LogItemDelegate onLog = i => states.Enqueue(i);
            Log.LogItemCallBack += onLog;
            try
            {
                device.AlarmInfos.Add(new AlarmInfo { CurValue = "5", FaultCode = "E05", FaultType = "Overheat", AlarmLevel = 1 });
                device.ParamInfos.Add(new ParamInfo { Address = "8", DataType = DataTypeFlag.VShort, ParamType = ParamTypeFlag.Alarm, BeginBit = 0, EndBit = 3 });
                // Bits 0-3 of 0x0F5 are 5; the bits above are not part of the alarm field.
                slave.Holding[8] = 0x0F5;
                manager.ReadParam(device);
                Assert.True(device.AlarmOn);
                Assert.Equal(5, device.AlarmCode);
                Assert.Equal("[3]Drive,E05:Overheat", device.AlarmInfo);
                Assert.Contains(states, i => i.Flag == "Warning" && i.Text == "[3]Drive,E05:Overheat");

                // Bits 0-3 of 0x0F0 are 0, so the alarm field no longer matches any AlarmInfo and
                // the alarm clears.
                slave.Holding[8] = 0x0F0;
                manager.ReadParam(device);
                Assert.False(device.AlarmOn);
                Assert.Empty(device.ActiveAlarms);
            }
            finally
            {
                Log.LogItemCallBack -= onLog;
            }
        }

        [Fact]
        public void AnEmptyDeviceSettingFileGivesNoDevices()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ModBusConfig");
            // Records whether the test created the folder, so cleanup deletes the folder only in
            // that case and otherwise just removes the file.
            bool made = !Directory.Exists(folder);
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "DeviceSetting.ini");
            File.WriteAllText(file, "");
            Phoenix.SetObject("G.Localizer", new MbLocalizer());
            try
            {
                manager.ReadDeviceSetting();
                Assert.Empty(manager.UsedDevices);
                // Devices still holds MaxDeviceCount slots even when the file defines none.
                Assert.Equal(manager.MaxDeviceCount, manager.Devices.Count);
            }
            finally
            {
                File.Delete(file);
                if (made)
                    Directory.Delete(folder, true);
            }
        }

        public void Dispose()
        {
            // Connect is cleared before Dispose, and the slave is stopped last.
            device.Connect = false;
            device.Dispose();
            slave.Dispose();
        }
    }
}
