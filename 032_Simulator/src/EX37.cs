/*
 * Adds EX37 behavior on top of EX45A. Down packages the base does not handle are queued if they
 * carry pulses, and out-map packages are also decoded for follow and servo bytes. On each control
 * period one queued package moves the axis, the base runs, and a feedback package is written. The
 * pulse queue, periods and serial connect the receive path to the period path.
 */
using System.Collections.Generic;

namespace Simulator
{
    /// <summary>
    /// EX37 terminal board: the EX45A's ports, analog, PWM and capture, plus one pulse axis, height
    /// follow and a servo interface. Out-map bytes after the EX45A's: 20 follow on/off, 21 servo
    /// outputs (on, alarm reset), 22-23 follow speed, 24-25 follow height. Each control period it
    /// sends the EX45A in-map and a feedback package: 2-5 period, 6-9 serial, 10-13 encoder,
    /// 14-16 follow status, 17 servo inputs.
    /// </summary>
    public unsafe class EX37 : EX45A
    {
        public Axis Axes = new Axis();
        public Queue<PulsePackage> m_PulseQueue = new Queue<PulsePackage>();
        public uint NumofLosingMessage;
        public bool[] FollowOnOff = new bool[3];
        public bool[] ServerOut = new bool[2];
        public bool[] ServerIn = new bool[1];
        public byte FollowStatus0, FollowStatus1, FollowStatus2;
        public ushort FollowSpeed, FollowHeight;
        /// <summary>
        /// periods counts control periods and serial keeps the serial number of the last pulse
        /// package taken. Both go into every feedback and wrap at uint's maximum.
        /// </summary>
        uint periods, serial;

        public EX37()
        {
            m_strOutMap = "..2#2#2#2#.2#2#.....2#2#\0";
            // Assigned through the type, so this zero-pulse array is shared by every PulsePackage
            // in the process.
            PulsePackage.m_ZeroPulses = new int[1];
            m_baseInfo.nNumofAxis = 1;
            SetName("EX37\0");
        }

        public ushort AIn0 { get { return AIns[0]; } set { AIns[0] = value; } }
        public ushort AIn3 { get { return AIns[3]; } set { AIns[3] = value; } }

        protected override bool ProcessDownPackage(byte[] package)
        {
            // The base handles a package first; only packages it refuses reach the pulse cases
            // below.
            if (base.ProcessDownPackage(package))
                return true;
            switch ((DCMD)package[0])
            {
                case DCMD.DCMD_ZEROPULSE:
                case DCMD.DCMD_PULSE:
                case DCMD.DCMD_PULSE128:
                    // Zero-pulse packages are queued too, so each one takes a period like the
                    // others.
                    m_PulseQueue.Enqueue(new PulsePackage(1, package));
                    return true;
            }
            return false;
        }

        protected override bool OnReceive_DCMD_OUTMAP(byte[] package)
        {
            // The base decodes its part first. A package shorter than 27 bytes returns false and
            // leaves the EX37 fields unchanged, even if the base succeeded.
            bool ok = base.OnReceive_DCMD_OUTMAP(package);
            if (package.Length < 27)
                return false;
            fixed (byte* p = package)
            {
                for (int i = 0; i < FollowOnOff.Length; i++)
                    FollowOnOff[i] = (p[20] >> i & 1) != 0;
                for (int i = 0; i < ServerOut.Length; i++)
                    ServerOut[i] = (p[21] >> i & 1) != 0;
                // Read in native byte order; on little-endian hardware, bytes 0x10 0x27 give
                // 10000.
                FollowSpeed = *(ushort*)(p + 22);
                FollowHeight = *(ushort*)(p + 24);
            }
            return ok;
        }

        protected override void OnControlPeriod()
        {
            periods++;
            // One package is used per period. An empty queue keeps the last command and the last
            // serial.
            if (m_PulseQueue.Count > 0)
            {
                PulsePackage pulse = m_PulseQueue.Dequeue();
                // Only the 128-form pulses move the axis; for the other packages, only serial
                // changes.
                if (pulse.Pulses128 != null)
                    Axes.SetCommandPulse128(pulse.Pulses128[0]);
                serial = pulse.SerialNo;
            }
            base.OnControlPeriod();
            // Without a connected write pipe, no feedback is built and nothing is counted as lost.
            if (UpPort.m_WritePipe == null || !UpPort.m_WritePipe.IsConnected)
                return;
            // 19 bytes: command, length, then the fields. Byte 18 is never written and stays 0.
            byte[] package = new byte[19];
            fixed (byte* p = package)
            {
                p[0] = (byte)UCMD.UCMD_FEEDBACK;
                p[1] = (byte)package.Length;
                *(uint*)(p + 2) = periods;
                *(uint*)(p + 6) = serial;
                *(int*)(p + 10) = (int)Axes.EncoderPulse;
                p[14] = FollowStatus0;
                p[15] = FollowStatus1;
                p[16] = FollowStatus2;
                p[17] = (byte)(ServerIn[0] ? 1 : 0);
            }
            // A failed write counts as one lost message.
            if (!UpPort.Write(package))
                NumofLosingMessage++;
        }
    }
}
