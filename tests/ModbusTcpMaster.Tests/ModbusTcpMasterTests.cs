/*
 * Tests ModbusTcpMasterImp against a loopback ModbusSlave. The constructor writes a dictionary XML
 * that maps keys to a register address, table and data type, then loads it; each test starts the
 * master with an attach string and stops it. The tests cover round trips through holding
 * registers, array elements, single register bits, coils and input registers, and the word order
 * set by DataFormat. They also cover refusals that never reach the slave, slave exceptions, and a
 * missing Port.
 */
using System;
using System.IO;
using Bravevia.Phoenix.CommunicationDevice;
using ModbusTcpMaster;
using ModbusTcpMaster.Exceptions;
using Xunit;

namespace Modbus.Tests
{
    public class ModbusTcpMasterTests : IDisposable
    {
        private readonly ModbusSlave slave = new ModbusSlave();
        private readonly ModbusTcpMasterImp master = new ModbusTcpMasterImp();
        private readonly string dictFile = Path.GetTempFileName();

        public ModbusTcpMasterTests()
        {
            // "Far" is an Int32 at 63, so it needs registers 63 and 64, and the slave's tables end
            // at 63.
            File.WriteAllText(dictFile, @"<?xml version=""1.0""?>
<ModbusDictConfig><ItemArr>
  <Item><Key>Count</Key><RegAddress>10</RegAddress><RegType>HoldingRegister</RegType><DataType>Int32</DataType></Item>
  <Item><Key>Speeds</Key><RegAddress>20</RegAddress><RegType>HoldingRegister</RegType><DataType>Single[3]</DataType></Item>
  <Item><Key>Flags</Key><RegAddress>30</RegAddress><RegType>HoldingRegister</RegType><DataType>UInt16</DataType></Item>
  <Item><Key>Lamp</Key><RegAddress>5</RegAddress><RegType>Coil</RegType><DataType>Boolean</DataType></Item>
  <Item><Key>Temp</Key><RegAddress>2</RegAddress><RegType>InputRegister</RegType><DataType>Int16</DataType></Item>
  <Item><Key>Far</Key><RegAddress>63</RegAddress><RegType>HoldingRegister</RegType><DataType>Int32</DataType></Item>
</ItemArr></ModbusDictConfig>");
            master.LoadDictConfig(new[] { dictFile });
        }

        private void Start(string format)
        {
            // Attach info is a series of "Key:value;" pairs.
            master.Start(null, $"Target:127.0.0.1;Port:{slave.Port};DataFormat:{format};");
        }

        [Fact]
        public void WritesAndReadsRegistersAndCoilsOfTheDictionary()
        {
            Start("ABCD");
            Assert.True(master.WriteByKey("Count", 123456));
            // With ABCD the high word goes first: 123456 is 0x0001E240.
            Assert.Equal(new ushort[] { 0x0001, 0xE240 }, new[] { slave.Holding[10], slave.Holding[11] });
            Assert.Equal(123456, master.ReadByKey<int>("Count"));

            // "Speeds.1" addresses the second float of the Single[3] at register 20; the other two
            // stay 0, as the whole-array read shows.
            Assert.True(master.WriteByKey("Speeds.1", 2.5f));
            Assert.Equal(2.5f, master.ReadByKey<float>("Speeds.1"));
            Assert.Equal(new[] { 0f, 2.5f, 0f }, master.ReadByKey<float[]>("Speeds"));

            slave.Holding[30] = 0x0001;
            // "Flags.3" sets bit 3 of register 30 and keeps bit 0, so 0x0001 becomes 0x0009.
            Assert.True(master.WriteByKey("Flags.3", true));
            Assert.Equal(0x0009, slave.Holding[30]);

            Assert.True(master.WriteByKey("Lamp", true));
            Assert.True(slave.Coils[5]);
            Assert.True(master.ReadByKey<bool>("Lamp"));

            // -42 is stored as its unsigned 16-bit pattern, and "Temp" reads it back as Int16.
            slave.InputRegs[2] = unchecked((ushort)-42);
            Assert.Equal((short)-42, master.ReadByKey<short>("Temp"));
            master.Stop();
        }

        [Fact]
        public void DataFormatSetsTheWordOrderOnTheWire()
        {
            Start("CDAB");
            master.WriteByKey("Count", 0x11223344);
            // With CDAB the low word goes first: 0x3344 in register 10, then 0x1122.
            Assert.Equal(new ushort[] { 0x3344, 0x1122 }, new[] { slave.Holding[10], slave.Holding[11] });
            Assert.Equal(0x11223344, master.ReadByKey<int>("Count"));
            master.Stop();
        }

        [Fact]
        public void RefusesBadKeysAndReportsSlaveFaults()
        {
            Start("ABCD");
            // Index 3 is past the end of the three-element array.
            Assert.Throws<CdmOutofRangeException>(() => master.ReadByKey<float>("Speeds.3"));
            // Input registers are read-only, so the write is denied.
            Assert.Throws<DenyOperateException>(() => master.WriteByKey("Temp", (short)1));
            // Neither refusal sent a request to the slave.
            Assert.Equal(0, slave.Requests);
            // The slave has 64 registers, so a 32-bit value at 63 runs past its end.
            Assert.Throws<NModbus.SlaveException>(() => master.ReadByKey<int>("Far"));
            master.Stop();
            // Attach info without Port is rejected when Start is called.
            Assert.Throws<CdmConfigNotExists>(() => master.Start(null, "Target:127.0.0.1;DataFormat:ABCD;"));
        }

        [Fact]
        public void StartsOnAttachInfoWithASpaceAfterEachSeparator()
        {
            // Separators followed by a space are accepted.
            master.Start(null, $"Target:127.0.0.1; Port:{slave.Port}; DataFormat:ABCD;");
            Assert.True(master.WriteByKey("Count", 7));
            Assert.Equal(7, master.ReadByKey<int>("Count"));
            master.Stop();
        }

        public void Dispose()
        {
            slave.Dispose();
            File.Delete(dictFile);
        }
    }
}
