/*
 * Tests DeviceViewModel.WriteData and ReadData against a loopback ModbusSlave. Float, int, string
 * and short values are scaled by Multiple, written to holding registers and read back. A failed
 * read or write must return false and leave CurValue unchanged.
 */
using System;
using ModBus;
using Xunit;

namespace Modbus.Tests
{
    public class ModBusDeviceTests : IDisposable
    {
        private readonly ModbusSlave slave = new ModbusSlave();
        private readonly DeviceViewModel device;

        public ModBusDeviceTests()
        {
            device = new DeviceViewModel(new DeviceSettings { Name = "Drive", CommMode = 0, IpAddress = "127.0.0.1", Port = slave.Port, Enabled = true });
            device.Init();
        }

        /// <summary>
        /// Builds a Read-type param, with Multiple defaulting to 1 and CurValue to empty.
        /// </summary>
        private static ParamInfo Param(string address, DataTypeFlag type, float multiple = 1, string value = "")
        {
            return new ParamInfo { Address = address, DataType = type, Multiple = multiple, CurValue = value, ParamType = ParamTypeFlag.Read };
        }

        [Fact]
        public void DeviceWritesAndReadsScaledRegisterValues()
        {
            Assert.True(device.IsConnected);
            var speed = Param("10", DataTypeFlag.VFloat, 0.1f, "23.5");
            Assert.True(device.WriteData(device, FunctionCodeFlag.HoldingRegisters, speed));
            // 23.5 / 0.1 = 235 as a float, low word first.
            var raw = BitConverter.GetBytes(235f);
            // The float 235 fills registers 10 and 11, with its low 16 bits in register 10.
            Assert.Equal(new ushort[] { BitConverter.ToUInt16(raw, 0), BitConverter.ToUInt16(raw, 2) }, new[] { slave.Holding[10], slave.Holding[11] });

            var count = Param("20", DataTypeFlag.VInt, 1, "-70000");
            Assert.True(device.WriteData(device, FunctionCodeFlag.HoldingRegisters, count));
            // "AB12" starts with 'A' in the high byte and 'B' in the low byte of register 30,
            // which gives 0x4142.
            var name = Param("30", DataTypeFlag.VString, 2, "AB12");
            Assert.True(device.WriteData(device, FunctionCodeFlag.HoldingRegisters, name));
            Assert.Equal(0x4142, slave.Holding[30]);

            // -5 is stored as 0xFFFB; read as a signed short and scaled by 0.5, it gives "-2.5".
            slave.Holding[40] = unchecked((ushort)-5);
            var temp = Param("40", DataTypeFlag.VShort, 0.5f);
            device.ParamInfos.Add(speed);
            device.ParamInfos.Add(count);
            device.ParamInfos.Add(name);
            device.ParamInfos.Add(temp);
            // CurValue is cleared so the assertions below can only pass if values are read back
            // from the slave.
            speed.CurValue = count.CurValue = name.CurValue = string.Empty;
            // The assertions right after this rely on setting ReadAllParam reading every entry of
            // ParamInfos before it returns.
            device.ReadAllParam = true;
            Assert.Equal("23.5", speed.CurValue);
            Assert.Equal("-70000", count.CurValue);
            Assert.Equal("AB12", name.CurValue);
            Assert.Equal("-2.5", temp.CurValue);
        }

        [Fact]
        public void FailedReadsLeaveTheValueAndReportFalse()
        {
            var far = Param("63", DataTypeFlag.VDouble, 1, "7");
            // The slave has 64 registers, so four from 63 run past its end and it answers with an exception.
            Assert.False(device.ReadData(device, FunctionCodeFlag.HoldingRegisters, far));
            Assert.Equal("7", far.CurValue);
            // The unchanged Requests count shows that an InputRegisters read of this param fails
            // without sending anything to the slave.
            int before = slave.Requests;
            Assert.False(device.ReadData(device, FunctionCodeFlag.InputRegisters, Param("1", DataTypeFlag.VShort)));
            Assert.Equal(before, slave.Requests);

            // After Connect is cleared, IsConnected is false and writes fail at once.
            device.Connect = false;
            Assert.False(device.IsConnected);
            Assert.False(device.WriteData(device, FunctionCodeFlag.HoldingRegisters, Param("1", DataTypeFlag.VShort, 1, "3")));
        }

        public void Dispose()
        {
            device.Connect = false;
            device.Dispose();
            slave.Dispose();
        }
    }
}
