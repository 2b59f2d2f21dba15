/*
 * Collects the limits that the driver's own diagnosis watches and sends them to it. Configure
 * copies a Threshold into a fixed-layout request block, flattening the jagged per-controller pulse
 * limits into one table. It passes the block through the owning Device's DeviceIoControl, then
 * keeps the fifo pointer and the result the driver wrote back into the same block.
 */
using System;
using System.Runtime.InteropServices;

namespace Bravevia.MotionControl
{
    /// <summary>Limits the driver watches: interrupt timing, bus bandwidth and the pulse rate of each controller axis.</summary>
    public class Threshold
    {
        public bool IsEnable { get; set; }

        /// <summary>µs</summary>
        public int InterruptInterval { get; set; }

        /// <summary>µs</summary>
        public int InterruptCost { get; set; }

        public uint BandwidthStatisticsTime { get; set; }

        /// <summary>[controller][port] pulses per cycle; -1 is not watched.</summary>
        public int[][] PulseThreshold { get; set; }
    }

    /// <summary>The driver's own diagnosis: it takes the thresholds and fills a diagnosis fifo.</summary>
    public unsafe class DriverDiagnosis
    {
        private readonly Device owner;

        internal DriverDiagnosis(Device device)
        {
            owner = device;
        }

        /// <summary>The driver's diagnosis notebook, or zero before a Configure the driver took.</summary>
        public IntPtr DiagnosisFifo { get; private set; }

        public bool Configure(Threshold threshold)
        {
            FNAP_DIAGNOSIS_CONFIGURE fnap = new FNAP_DIAGNOSIS_CONFIGURE
            {
                IsEnable = threshold.IsEnable,
                InterruptInterval = threshold.InterruptInterval,
                InterruptCost = threshold.InterruptCost,
                BandwidthStatisticsTime = threshold.BandwidthStatisticsTime,
            };
            // A null PulseThreshold counts as empty; any slot not filled keeps the zero the new
            // struct starts with, not -1.
            int[][] pulses = threshold.PulseThreshold ?? new int[0][];
            // Rows beyond 16 controllers and columns beyond 32 axes are dropped without error.
            for (int i = 0; i < pulses.Length && i < FNAP_DIAGNOSIS_CONFIGURE.MaxControllers; i++)
            {
                for (int j = 0; j < pulses[i].Length && j < FNAP_DIAGNOSIS_CONFIGURE.MaxAxes; j++)
                {
                    // Row-major by controller: controller 2, port 5 lands at 2 * 32 + 5 = 69.
                    fnap.PulseThreshold[i * FNAP_DIAGNOSIS_CONFIGURE.MaxAxes + j] = pulses[i][j];
                }
            }
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_DIAGNOSIS_CONFIGURE), sizeof(FNAP_DIAGNOSIS_CONFIGURE), owner.FnapName, "FnapConfigureDiagnosis");
            owner.DeviceIoControl(&fnap.Header);
            // Overwritten on every call, whether or not Ret reports success.
            DiagnosisFifo = (IntPtr)fnap.DiagnosisFifo;
            return fnap.Ret;
        }
    }

    /// <summary>
    /// The field order and packing are the layout the driver reads, so changing either changes the
    /// block it sees.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal unsafe struct FNAP_DIAGNOSIS_CONFIGURE
    {
        public const int MaxControllers = 16;
        public const int MaxAxes = 32;

        public FNAP_HEADER Header;
        public bool IsEnable;
        public int InterruptInterval;
        public int InterruptCost;
        public uint BandwidthStatisticsTime;
        public fixed int PulseThreshold[MaxControllers * MaxAxes];
        public void* DiagnosisFifo;
        public bool Ret;
    }
}
