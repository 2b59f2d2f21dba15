/*
 * Parses one downlink pulse command whose first byte selects the layout: a 4-byte serial number at
 * offset 2, per-axis pulses, then a 2-byte V1 and a 1-byte V2. Values are read through pointers in
 * the machine's native byte order. A command byte that matches no case leaves every field at its
 * default.
 */
using System;

namespace Simulator
{
    public class PulsePackage
    {
        public UInt32 SerialNo;
        public Int32[] Pulses128;
        public UInt16 V1;
        public Byte V2;
        /// <summary>
        /// Shared by every zero-pulse package instead of a new array, so writing to one such
        /// package's Pulses128 changes it for all of them.
        /// </summary>
        public static Int32[] m_ZeroPulses;


        public unsafe PulsePackage(Int32 numof_axis, Byte[] package)
        {
            DCMD dcmd = (DCMD)package[0];
            switch (dcmd)
            {
                case DCMD.DCMD_ZEROPULSE:
                    {
                        // For LD5X
                        EnsureLength(package, 9);
                        // Zero-pulse layout: V1 directly follows the serial number at offset 6 and
                        // V2 is byte 8, hence the 9-byte minimum.
                        Pulses128 = m_ZeroPulses;
                        fixed (Byte* high = &package[0])
                        {
                            UInt32* temp = (UInt32*)(high + 2);
                            SerialNo = *temp;
                            UInt16* tempV1 = (UInt16*)(high + 6);
                            V1 = *tempV1;
                            V2 = *(high + 8);
                        }
                    }
                    break;
                case DCMD.DCMD_PULSE:
                    {
                        // Needs 6 header bytes, 2 per axis and 3 for V1 and V2; four axes need 17
                        // bytes, with V1 at 14 and V2 at 16, and the Int64 cast keeps the sum from
                        // overflowing.
                        EnsureLength(package, 9 + (Int64)numof_axis * 2);
                        Pulses128 = new Int32[numof_axis];
                        fixed (Byte* high = &package[0])
                        {
                            UInt32* temp = (UInt32*)(high + 2);
                            SerialNo = *temp;
                            Int16* temp3 = (Int16*)(high + 6);
                            for (Int32 i = 0; i < numof_axis; i++)
                            {
                                // 16-bit counts are scaled to 1/128 units; -32768 becomes
                                // -4194304, well within Int32.
                                Pulses128[i] = temp3[i] * 128;
                            }
                            UInt16* tempV1 = (UInt16*)(high + 6 + numof_axis * 2);
                            V1 = *tempV1;
                            V2 = *(high + 6 + numof_axis * 2 + sizeof(UInt16));
                        }
                    }
                    break;
                case DCMD.DCMD_PULSE128:
                    {
                        EnsureLength(package, 9 + (Int64)numof_axis * 4);
                        Pulses128 = new Int32[numof_axis];
                        fixed (Byte* high = &package[0])
                        {
                            UInt32* temp = (UInt32*)(high + 2);
                            SerialNo = *temp;
                            Int32* temp3 = (Int32*)(high + 6);
                            for (Int32 i = 0; i < numof_axis; i++)
                            {
                                // Already in 1/128 units, so copied as is; the length check allows
                                // 4 bytes per axis.
                                Pulses128[i] = (temp3[i]);
                            }
                            UInt16* tempV1 = (UInt16*)(high + 6 + numof_axis * 4);
                            V1 = *tempV1;
                            V2 = *(high + 6 + numof_axis * 4 + sizeof(UInt16));
                        }
                    }
                    break;
            }
        }


        private static void EnsureLength(Byte[] package, Int64 length)
        {
            if (package.Length < length)
            {
                throw new ArgumentException("Package is too short.", "package");
            }
        }
    }
}
