/*
 * Parses one downward pulse command into a serial number, per-axis motion in 1/128 pulse units,
 * and two trailing values V1 and V2. All three forms use byte 0 as the command and bytes 2-5 as
 * the serial, read in the machine's byte order. Axis data starts at byte 6, and V1 and V2 follow
 * it. A packet shorter than its form needs throws ArgumentException before any field is read.
 */
using System;

namespace Simulator
{
    unsafe class PulsePackage
    {
        public uint SerialNo;
        public int[] Pulses128;

        public ushort V1;
        public byte V2;

        unsafe public PulsePackage(int numof_axis,byte[] package)
        {
            DCMD cmd = (DCMD)package[0];
            // Any other command leaves every field at its default, with Pulses128 null.
            switch (cmd)
            {
                case DCMD.DCMD_ZEROPULSE:
                    {
                        CheckLength(package, 9);
                        // Zero-pulse packets carry no axis data and share the static m_ZeroPulses
                        // array, so Pulses128 may be null here.
                        Pulses128 = m_ZeroPulses;
                        fixed (byte* pb = package)
                        {
                            uint* lp = (uint*)(pb + 2);
                            SerialNo = *lp;
                            ushort* sp = (ushort*)(pb + 6);
                            V1 = *sp;
                            V2 = *(pb + 8);
                        }
                        break;
                    }
                case DCMD.DCMD_PULSE:
                    {
                        // Each axis has a 16-bit signed count, scaled by 128. With 5 axes the
                        // packet needs 19 bytes; -3 becomes -384, V1 is at bytes 16-17 and V2 at
                        // byte 18.
                        CheckLength(package, 9 + numof_axis * 2);
                        Pulses128 = new int[numof_axis];

                        fixed (byte* pb = package)
                        {
                            uint* lp = (uint*)(pb + 2);
                            SerialNo = *lp;
                            short* n = (short*)(pb + 6);
                            for (int i = 0; i < numof_axis; i++)
                            {
                                Pulses128[i] = (*n) * 128;
                                n++;
                            }

                            ushort* sp = (ushort*)(pb + 6 + numof_axis * 2);
                            V1 = *sp;
                            V2 = *(pb + 8 + numof_axis * 2);
                        }
                        break;
                    }
                case DCMD.DCMD_PULSE128:
                    {
                        // The values are already in 1/128 units. With 5 axes the packet needs 29
                        // bytes, with V1 at bytes 26-27 and V2 at byte 28.
                        CheckLength(package, 9 + numof_axis * 4);
                        Pulses128 = new int[numof_axis];
                        fixed (byte* pb = package)
                        {
                            uint* lp = (uint*)(pb + 2);
                            SerialNo = *lp;
                            int* n = (int*)(pb + 6);
                            for (int i = 0; i < numof_axis; i++)
                            {
                                Pulses128[i] = *n++;
                            }

                            ushort* sp = (ushort*)(pb + 6 + numof_axis * 4);
                            V1 = *sp;
                            V2 = *(pb + 8 + numof_axis * 4);
                        }
                        break;
                    }
            }
        }

        public static int[] m_ZeroPulses;

        private static void CheckLength(byte[] package, int length)
        {
            if (package.Length < length)
                throw new ArgumentException("package length " + package.Length + " < " + length);
        }
    }

}
