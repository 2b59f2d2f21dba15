namespace Simulator
{
    // MECHATROLINK-II (M2) definitions of the M2 controller simulators; named by the files, numbers
    // chosen here (bus-servo APPINFO codes in the 0x30nn application as the host's ServoMonitor uses).

    /// <summary>Byte 0 of the M2 packages between host and controller.</summary>
    public enum MII_U_D_CMD : byte
    {
        M2CMD = 0xC1,
        M2CMD_CONTINUE = 0xC2,
        M2CMD_UCMD = 0xC3,
        MIICMD_STATUS = 0xC4,
        M2CMD_FEEDBACK = 0xCC,
    }

    /// <summary>Bus-servo APPINFO codes (bytes 2-3).</summary>
    public enum MIICMD_APPINFO : ushort
    {
        Pnn_APP_BUSSERVO_INIT = CMD_APPINFO.Pnn_APP_BUSSERVO_INIT,
        Pnn_APP_BUSSERVO_SERVO_MODE = 0x3002,
        Pnn_APP_BUSSERVO_ENABLE_MONITOR = 0x3004,
        Pnn_APP_MII2P_SERVO_STATUS2 = 0x3005,
    }

    /// <summary>Make of the simulated bus servos (the form's radio buttons carry these values as TabIndex).</summary>
    public enum ServoType
    {
        Wise = 0,
        Yaskawa_7 = 1,
        YaskawaA7 = Yaskawa_7,
    }

    /// <summary>Row of MIIMask's command table: the M2 command and the masks of its down and up bytes.</summary>
    public struct MIICmdProperty
    {
        public byte cmd;
        public ushort scmdBit;
        public ushort rcmdBit;
        public byte modify;
    }
}
