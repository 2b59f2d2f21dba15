using System;

namespace Simulator
{
    /// <summary>
    /// One MECHATROLINK-II slave of the M2 controller, bound to an axis: it keeps the main status
    /// the controller reports and answers each down command frame (15 bytes) with the up frame of the
    /// same command: code, alarm, status word and the command/feedback position monitors.
    /// </summary>
    public class MIIServo
    {
        public class MainStatus
        {
            public bool ALM, WARNG, SVON, PON;
        }

        public readonly MainStatus mainStatus = new MainStatus();
        public byte ServoID { get; }
        public int AxisIndex { get; }
        readonly Axis axis;

        public MIIServo(Axis axis, byte id, int index)
        {
            this.axis = axis;
            ServoID = id;
            AxisIndex = index;
        }

        public byte[] ProcessMIIServoCmd(M2DownPackage sv)
        {
            byte[] down = sv.MIICmd.CmdData;
            byte cmd = down.Length > 0 ? down[0] : (byte)0;
            if (cmd == new M2DownCmd_SV_ON().Cmd)
                axis.ServoOn = true;
            else if (cmd == new M2DownCmd_SV_OFF().Cmd)
                axis.ServoOn = false;
            else if (cmd == new M2DownCmd_ALM_CLR().Cmd)
                axis.Alarm = false;

            mainStatus.PON = true;
            mainStatus.ALM = axis.Alarm;
            mainStatus.SVON = axis.ServoOn && !axis.Alarm;
            byte[] up = new byte[15];
            up[0] = cmd;
            up[1] = (byte)(axis.Alarm ? 1 : 0);
            ushort status = (ushort)((mainStatus.ALM ? 0x01 : 0) | (mainStatus.WARNG ? 0x02 : 0) | 0x04 /* CMDRDY */
                | (mainStatus.SVON ? 0x08 : 0) | (mainStatus.PON ? 0x10 : 0));
            BitConverter.GetBytes(status).CopyTo(up, 2);
            BitConverter.GetBytes((int)axis.CommandPulse).CopyTo(up, 4);
            BitConverter.GetBytes((int)axis.EncoderPulse).CopyTo(up, 8);
            return up;
        }
    }
}
