/*
 * Runs the program's two Modbus TCP parts against an in-process ModbusSlave and reads its
 * registers directly. The CmtDevice master maps ModbusProbe properties registered in G to
 * registers through a dictionary file and carries values both ways on its own, so the checks poll
 * with WaitFor; the DeviceManager reads its devices from DeviceSetting.ini and writes their
 * control parameters in one Monitor pass. Each test removes the files it wrote and stops or
 * disconnects the device it used.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Bravevia.Phoenix.CommunicationDevice;
using Bravevia.Phoenix.Framework;
using Modbus.Tests;
using ModBus;
using Xunit;

namespace Startup.Tests
{
    public partial class StartupTests
    {
        /// <summary>
        /// A plain object that is registered in G, so that Phoenix addresses such as
        /// #ModbusProbe.Count reach its properties.
        /// </summary>
        public class ModbusProbe
        {
            public int Count { get; set; }
            public double Temp { get; set; }
        }

        /// <summary>
        /// Polls every 20 ms for up to 10 s; one last check after the deadline keeps a value that
        /// arrived at the very end from being missed.
        /// </summary>
        private static bool WaitFor(Func<bool> done)
        {
            for (var deadline = DateTime.UtcNow.AddSeconds(10); DateTime.UtcNow < deadline; Thread.Sleep(20))
                if (done())
                    return true;
            return done();
        }

        [Fact]
        public void TheModbusTocsMaster_CarriesAValueOfGToTheSlave_AndTheSlavesValueBack()
        {
            var device = (CmtDevice)Phoenix.GetObject("#ModbusTcpMaster");
            // Not enabled in this installation: its settings are pointed at the test's slave.
            Assert.False(device.IsRun);
            var probe = new ModbusProbe { Count = 123456 };
            Phoenix.SetObject("G.ModbusProbe", probe);
            string dict = Path.GetTempFileName();
            // Count is an Int32 at holding register 10, so it takes registers 10 and 11; Temp is
            // an Int16 at input register 2.
            File.WriteAllText(dict, @"<ModbusDictConfig><ItemArr>
  <Item><Key>Count</Key><RegAddress>10</RegAddress><RegType>HoldingRegister</RegType><DataType>Int32</DataType></Item>
  <Item><Key>Temp</Key><RegAddress>2</RegAddress><RegType>InputRegister</RegType><DataType>Int16</DataType></Item>
</ItemArr></ModbusDictConfig>");
            using (var slave = new ModbusSlave())
            {
                try
                {
                    // The value -42 is stored as its 16-bit two's-complement pattern.
                    slave.InputRegs[2] = unchecked((ushort)-42);
                    device.DictFiles = dict;
                    // ABCD puts the high word first: 123456 = 0x0001E240, so Holding[10] is 0x0001
                    // and Holding[11] is 0xE240.
                    device.AttachInfo = $"Target:127.0.0.1;Port:{slave.Port};DataFormat:ABCD;";
                    // Outputs carry values from G to the slave, and Inputs carry values from the
                    // slave back to G.
                    device.Outputs = "Count=#ModbusProbe.Count";
                    device.Inputs = "Temp=#ModbusProbe.Temp";
                    device.Start = true;
                    Assert.True(WaitFor(() => slave.Holding[10] == 0x0001 && slave.Holding[11] == 0xE240), "the value did not reach the slave");
                    Assert.True(WaitFor(() => probe.Temp == -42), "the slave's value did not reach G");
                    // A changed value is written again.
                    probe.Count = 7;
                    // 7 fits in the low word, so only Holding[11] is checked.
                    Assert.True(WaitFor(() => slave.Holding[11] == 7), "the changed value did not reach the slave");
                }
                finally
                {
                    // The master is stopped before the using block disposes the slave it talks to.
                    device.Stop = true;
                    File.Delete(dict);
                }
            }
        }

        [Fact]
        public void TheModbusTocsDeviceManager_WritesTheControlsOfItsDevicesToTheSlave()
        {
            var manager = (DeviceManager)Phoenix.GetObject("#ModBusM");
            // #ModBusM is the same object as the DeviceManager singleton.
            Assert.Same(DeviceManager.Instance, manager);
            var probe = new ModbusProbe { Count = 42 };
            Phoenix.SetObject("G.ModbusProbe2", probe);
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ModBusConfig"), file = Path.Combine(dir, "DeviceSetting.ini");
            using (var slave = new ModbusSlave())
            {
                Directory.CreateDirectory(dir);
                // One enabled device entry pointing at the slave's port on 127.0.0.1.
                File.WriteAllText(file, "[{\"Name\":\"Drive\",\"IpAddress\":\"127.0.0.1\",\"Port\":" + slave.Port + ",\"Enabled\":true}]");
                DeviceViewModel device = null;
                try
                {
                    // The devices of the program folder's DeviceSetting.ini, as the start reads them.
                    manager.ReadDeviceSetting();
                    // Single requires that exactly one device was read from the file.
                    device = manager.UsedDevices.Single();
                    // A control parameter at address 6, of type VShort, bound to the probe's
                    // Count.
                    device.ParamInfos.Add(new ParamInfo { Address = "6", DataType = DataTypeFlag.VShort, ParamType = ParamTypeFlag.Control, PhoenixAddress = "#ModbusProbe2.Count" });
                    // One pass of its poll (its timer ticks on the UI thread's dispatcher).
                    manager.Monitor();
                    Assert.Equal(42, slave.Holding[6]);
                }
                finally
                {
                    File.Delete(file);
                    if (device != null)
                    {
                        // The connection is closed and the device disposed, and the list cleared,
                        // so later tests find no used devices left.
                        device.Connect = false;
                        device.Dispose();
                    }
                    manager.UsedDevices.Clear();
                }
            }
        }
    }
}
