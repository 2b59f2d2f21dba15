/*
 * Parses a received pulse package into a serial number, per-axis pulse amounts in 1/128 units, and
 * two trailing values, V1 and V2. The first byte selects the layout, and every recognised layout
 * reads the serial number as four bytes at offset 2. A package shorter than its layout needs is
 * left partly parsed: Pulses128 is still set, but the other fields stay zero. An unrecognised
 * command leaves Pulses128 null.
 */
using System;
using System.Windows.Forms;

namespace Simulator
{
    class PulsePackage
    {
        public uint SerialNo;
        public int[] Pulses128;
        public UInt16 V1;
        public Byte V2;

        /// <summary>
        /// Every DCMD_ZEROPULSE package shares this one array reference, which stays null until
        /// something assigns it.
        /// </summary>
        public static int[] m_ZeroPulses = null;

        public unsafe PulsePackage(int numof_axis, byte[] package)
        {
            var cmd = (DCMD)package[0];
            switch (cmd)
            {
                case DCMD.DCMD_ZEROPULSE:
                    this.Pulses128 = m_ZeroPulses;
                    // A package of fewer than 9 bytes leaves SerialNo, V1 and V2 at zero.
                    if (package.Length < 9)
                        break;
                    fixed (byte* pb = package)
                    {
                        var psn = (uint*)(pb + 2);
                        this.SerialNo = *psn;
                        var pm = (UInt16*)(pb + 6);
                        this.V1 = *pm;
                        this.V2 = *(pb + 8);
                    }
                    break;
                case DCMD.DCMD_PULSE:
                    Pulses128 = new int[numof_axis];
                    // With 4 axes the package needs at least 25 bytes; V1 is then read at offset
                    // 22 and V2 at offset 24.
                    if (package.Length < 9 + numof_axis * sizeof(Int32))
                        break;
                    fixed (byte* pb = package)
                    {
                        var psn = (uint*)(pb + 2);
                        this.SerialNo = *psn;

                        // Reads signed 16-bit values starting at offset 6 and scales each one to
                        // 1/128 units, so -3 becomes -384.
                        short* pv = (short*)(pb + 6);
                        for (int i = 0; i < numof_axis; i++)
                        {
                            Pulses128[i] = pv[i] * 128;
                        }
                        var pm = (UInt16*)(pb + 6 + numof_axis * sizeof(Int32));
                        this.V1 = *pm;
                        this.V2 = *(pb + 8 + numof_axis * sizeof(Int32));
                    }
                    break;
                case DCMD.DCMD_PULSE128:
                    Pulses128 = new int[numof_axis];
                    if (package.Length < 9 + numof_axis * sizeof(Int32))
                        break;
                    fixed (byte* pb = package)
                    {
                        var psn = (uint*)(pb + 2);
                        this.SerialNo = *psn;

                        // These values are already 32-bit 1/128 units and are copied unchanged.
                        int* pv = (int*)(pb + 6);
                        for (int i = 0; i < numof_axis; i++)
                        {
                            Pulses128[i] = pv[i];
                        }
                        var pm = (UInt16*)(pb + 6 + numof_axis * sizeof(Int32));
                        this.V1 = *pm;
                        this.V2 = *(pb + 8 + numof_axis * sizeof(Int32));
                    }
                    break;
            }
        }

    }
}
