/*
 * Parses a downlink byte packet: the constructor checks the length byte, reads the serial number,
 * axis and command type from fixed offsets, and copies the payload into MIICmd.CmdData.
 */
using System;

namespace Simulator
{
    public class M2DownPackage
    {
        //0:MIICMD
        //1:length
        //2-5 SN
        //6 axistype
        //7 cmdType
        public Byte M2Cmd { get; private set; }
        public UInt32 SerialNo { get; private set; }
        public Byte AxisIndex { get; private set; }
        public Byte CmdType { get; private set; }

        public Byte[] CmdData { get; private set; }
        public M2Cmd MIICmd = new M2Cmd();

        public M2DownPackage(byte[] package)
        {
            M2Cmd = package[0];
            Byte totalLen = package[1];
            // The array must hold the 8 header bytes, and the length byte must not exceed the
            // array length.
            if (package.Length < 2 + 4 + 2 || totalLen > package.Length)
            {
                throw new ArgumentException("M2 package length does not match its length field.", "package");
            }
            unsafe
            {
                fixed (Byte* p = package)
                {
                    // Reads bytes 2-5 as one UInt32 in the machine's native byte order.
                    UInt32* p1 = (UInt32*)(p + 2);
                    SerialNo = (*p1);
                    AxisIndex = p[2 + 4 + 0];
                    CmdType = p[2 + 4 + 1];
                    int ptrSoFar = 2 + 4 + 2;
                    // The last byte within totalLen is not copied; e.g. totalLen 12 gives dataLen
                    // 3, copying bytes 8-10; a totalLen below 9 makes the allocation throw.
                    int dataLen = ((Int32)totalLen) - ptrSoFar - 1;

                    MIICmd.CmdData = new Byte[dataLen];
                    for (int i = 0; i < dataLen; i++)
                    {
                        MIICmd.CmdData[i] = p[ptrSoFar + i];
                    }

                }
            }
        }
    }
}
