/*
 * Decodes a received byte package into a serial number, per-axis pulse amounts in 1/128-pulse
 * units, and two trailing values, V1 and V2. The first byte picks one of three layouts. After
 * CheckLength confirms the minimum size, unsafe pointer reads in machine byte order take the
 * serial at byte 2, then the per-axis area, then V1 (two bytes) and V2 (one byte). A first byte
 * that matches no case leaves every field at its default, with Pulses128 null.
 */
using System;

namespace Simulator
{
    public class PulsePackage
    {
        public UInt32 SerialNo;
        public Int32[] Pulses128;
        public UInt16 V1;
        public byte V2;

        /// <summary>
        /// Static and shared: every zero-pulse package receives this same array reference, which is
        /// null until something assigns it.
        /// </summary>
        static public Int32[] m_ZeroPulses;

        public PulsePackage(int numof_axis, byte[] package)
        {
            switch ((DCMD)package[0])
            {
                case DCMD.DCMD_ZEROPULSE:
                    // The minimum is 9 bytes: 2 leading bytes, 4 for the serial, 2 for V1 and 1
                    // for V2; byte 1 is never read.
                    CheckLength(package, 2 + 4 + 2 + 1);
                    Pulses128 = m_ZeroPulses;
                    unsafe
                    {
                        fixed (byte* p = package)
                        {
                            UInt32* pSerialNo = (UInt32*)(p + 2);
                            SerialNo = (UInt32)(*pSerialNo);
                            UInt16* pV1 = (UInt16*)(p + 6);
                            V1 = (UInt16)(*pV1);
                            V2 = p[2 + 4 + 2];
                        }
                    }
                    break;
                case DCMD.DCMD_PULSE:
                    // The 4L makes the size a long, so a large axis count cannot overflow; with 3
                    // axes the package needs 21 bytes, with V1 at byte 18 and V2 at byte 20.
                    CheckLength(package, 2 + 4 + 2 + 1 + numof_axis * 4L);
                    Pulses128 = new int[numof_axis];
                    unsafe
                    {
                        fixed (byte* p = package)
                        {
                            UInt32* pSerialNo = (UInt32*)(p + 2);
                            SerialNo = (UInt32)(*pSerialNo);
                            Int16* pPulse = (Int16*)(p + 6);
                            for (int i = 0; i < numof_axis; i++)
                            {
                                // 16-bit values from byte 6 onward are scaled to 1/128 units, e.g.
                                // -5 becomes -640; V1 and V2 are still located after numof_axis *
                                // 4 bytes.
                                Pulses128[i] = pPulse[i] * 128;
                            }
                            UInt16* pV1 = (UInt16*)(p + 6 + numof_axis * 4);
                            V1 = (UInt16)(*pV1);
                            V2 = p[2 + 4 + 2 + numof_axis * 4];
                        }
                    }
                    break;
                case DCMD.DCMD_PULSE128:
                    CheckLength(package, 2 + 4 + 2 + 1 + numof_axis * 4L);
                    Pulses128 = new int[numof_axis];
                    unsafe
                    {
                        fixed (byte* p = package)
                        {
                            UInt32* pSerialNo = (UInt32*)(p + 2);
                            SerialNo = (UInt32)(*pSerialNo);
                            Int32* pPulse = (Int32*)(p + 6);
                            for (int i = 0; i < numof_axis; i++)
                            {
                                Pulses128[i] = pPulse[i];
                            }
                            UInt16* pV1 = (UInt16*)(p + 6 + numof_axis * 4);
                            V1 = (UInt16)(*pV1);
                            V2 = p[2 + 4 + 2 + numof_axis * 4];
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Throws ArgumentException when a package is shorter than the layout needs; longer
        /// packages pass, and their extra bytes are ignored.
        /// </summary>
        private static void CheckLength(byte[] package, long length)
        {
            if (package.Length < length)
            {
                throw new ArgumentException("package too short", "package");
            }
        }
    }
}
