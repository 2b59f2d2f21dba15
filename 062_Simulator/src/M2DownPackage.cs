/*
 * Parses a raw downstream packet into command fields. Byte 0 is the command, byte 1 a length,
 * bytes 2 to 5 a serial number, byte 6 the axis and byte 7 the command type. The payload bytes
 * starting at offset 8 are copied into the MIICmd object.
 */
using System;


namespace Simulator
{
    public class M2DownPackage
    {
        public Byte M2Cmd
        {
            get;
            private set;
        }

        public UInt32 SerialNo
        {
            get;
            private set;
        }

        public Byte AxisIndex
        {
            get;
            private set;
        }

        public Byte CmdType
        {
            get;
            private set;
        }


        public Byte[] CmdData
        {
            get;
            private set;
        }

        public M2Cmd MIICmd = new M2Cmd();

        public unsafe M2DownPackage(Byte[] package)
        {
            if (package.Length < 8)
            {
                throw new ArgumentException("Package is shorter than its header.", "package");
            }

            this.M2Cmd = package[0];
            fixed (Byte* pPackage = package)
            {
                // The serial number is read through a pointer cast, so it takes the machine's
                // native byte order.
                UInt32* pSerialNo = (UInt32*)(pPackage + 2);
                this.SerialNo = *pSerialNo;

                this.AxisIndex = *(pPackage + 6);
                this.CmdType = *(pPackage + 7);

                int nPosition = 8;
                // The length byte counts the 8 header bytes plus one more trailing byte. For
                // example, 12 gives a 3-byte payload. Values under 9 give a negative count, which
                // the array allocation rejects with an exception.
                int nCmdLength = (int)(package[1] - nPosition - 1);

                // Keeps the copy loop inside the array when the length byte claims more than was
                // received.
                if (nCmdLength > package.Length - nPosition)
                {
                    throw new ArgumentException("Package length byte exceeds the package size.", "package");
                }

                MIICmd.CmdData = new byte[nCmdLength];

                for (int i = 0; i < nCmdLength;i++ )
                {
                    MIICmd.CmdData[i] = *(pPackage + nPosition + i);
                }
            }

        }
    }
}
