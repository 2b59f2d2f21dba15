/*
 * Maps a 7-bit latch port number to the byte offset and bit mask that hold its level in a map
 * package, and reads that bit. Ports 0-63 are inputs at offset 2+10+port/8. Ports 64-79 are
 * outputs at offset 2+(port-64)/8, and ports 80-127 are outputs at 2+11+(port-80)/8. The mask is 2
 * to the power of port%8.
 */
using System;

namespace Simulator
{
    public class LatchPortInfo
    {
        public PortType Type { get; set; }
        public int PackageIndex { get; set; }
        public byte BaseValue { get; set; }

        private const int inputBaseIndex = 10;

        private const int minOutputValue = 64;
        private const int sysOutputCount = 16;
        private const int outputBaseIndex = 11;

        private const int packageHeaderLength = 2;

        public static LatchPortInfo CreateLatchPortInfo(int portIndex)
        {
            // Numbers outside 0-127 give null.
            if (portIndex < 0 || portIndex > 127)
                return null;

            LatchPortInfo info = new LatchPortInfo();

            // For example, port 5 gives an input with mask 32 at offset 12. Port 90 gives mask 4,
            // index 90-64-16 = 10, and offset 2+11+1 = 14.
            int bitIndex = portIndex % 8;
            info.BaseValue = (byte)Math.Pow(2, bitIndex);
            info.PackageIndex = packageHeaderLength;

            if (portIndex < minOutputValue)
            {
                //  根据  LD22.04 规范,入口地址为 0 (0x80)
                info.Type = PortType.Input;
                int index = portIndex / 8;
                info.PackageIndex += inputBaseIndex + index;
            }
            else
            {
                //  根据  LD22.04 规范,出口地址为 64 (0xc0)

                info.Type = PortType.Output;
                int index = portIndex - minOutputValue;
                if (index < sysOutputCount)
                {
                    info.PackageIndex += index / 8;
                }
                else
                {
                    index -= sysOutputCount;
                    info.PackageIndex += index / 8;
                    info.PackageIndex += outputBaseIndex;
                }
            }

            return info;
        }

        public bool GetPortValue(byte[] package)
        {
            // An offset past the end of the package reads as low.
            if (PackageIndex < 0 || PackageIndex >= package.Length)
                return false;

            if (((byte)(package[PackageIndex] & BaseValue)) == 0)
                return false;

            return true;
        }



    }
}
