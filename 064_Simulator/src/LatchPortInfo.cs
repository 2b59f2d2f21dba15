/*
 * Maps a latch port number to the byte position and bit mask where its state sits in a package,
 * then tests that bit. Ports 0–63 are inputs and 64–127 are outputs; any other number makes the
 * factory return null.
 */
using System;
namespace Simulator
{
    public class LatchPortInfo
    {

        const System.Int32 inputBaseIndex = 10;
        const System.Int32 minOutputValue = 64;
        const System.Int32 sysOutputCount = 16;
        const System.Int32 outputBaseIndex = 11;
        const System.Int32 packageHeaderLength = 2;

        public PortType Type
        {
            get;
            set;
        }


        public Int32 PackageIndex
        {
            get;
            set;
        }


        public Byte BaseValue
        {
            get;
            set;
        }


        public static LatchPortInfo CreateLatchPortInfo(Int32 portIndex)
        {
            if (portIndex < 0 || portIndex > 127)
            {
                return null; // Default value.
            }
            LatchPortInfo xLatchPortInfo = new LatchPortInfo();
            // The bit within a byte is the port number modulo 8, so port 13 gets mask 32.
            Int32 value = portIndex % 8;
            xLatchPortInfo.BaseValue = (Byte)Math.Pow(2, value);
            xLatchPortInfo.PackageIndex = packageHeaderLength; // Cmd & dCmd.
            if (portIndex < minOutputValue)
            {
                // Input port.
                xLatchPortInfo.Type = Simulator.PortType.Input;
                Int32 index = portIndex / 8; // PortValue = baseIndex + index.
                // Inputs start 10 bytes past the 2-byte header, so port 13 lands at byte 2+10+1 =
                // 13.
                xLatchPortInfo.PackageIndex = xLatchPortInfo.PackageIndex + inputBaseIndex + index;
            }
            else
            {
                // Output port.
                xLatchPortInfo.Type = Simulator.PortType.Output;
                Int32 index = portIndex - minOutputValue;
                // The first 16 outputs (64–79) sit right after the header, e.g. port 70 at byte 2
                // with mask 64; later outputs skip 11 more bytes, so port 90 gives index 10, byte
                // 2+1+11 = 14, mask 4.
                if (index < sysOutputCount)
                {
                    // System output port.
                    xLatchPortInfo.PackageIndex = xLatchPortInfo.PackageIndex + (index / 8);
                }
                else
                {
                    index -= sysOutputCount;
                    xLatchPortInfo.PackageIndex = xLatchPortInfo.PackageIndex + (index / 8);
                    xLatchPortInfo.PackageIndex = xLatchPortInfo.PackageIndex + outputBaseIndex;
                }
            }
            return xLatchPortInfo;
        }


        public Boolean GetPortValue(Byte[] package)
        {
            Int32 index = PackageIndex;
            // An index past the end of the package reads as off rather than throwing.
            if (index < 0 || index >= package.Length)
            {
                return false;
            }
            if ((package[index] & BaseValue) == 0)
            {
                return false;
            }
            return true;
        }
    }
}
