namespace Simulator
{
    // MECHATROLINK-II (M2) definitions of the M2 controller simulators; named by the files, numbers
    // chosen here (bus-servo APPINFO codes in the 0x30nn application as the host's ServoMonitor uses,
    // which shows 0x3004) but where 037 and 030 write the same byte, one as a number (see below).

    /// <summary>Byte 0 of the M2 packages between host and controller.</summary>
    public enum MII_U_D_CMD : byte
    {
        M2CMD = 0xC1,
        M2CMD_CONTINUE = 0xC2,
        // One up command for the servo status and the servo answers (told apart by their length):
        // 037 sends them as MIICMD_STATUS and 0xCC, 030 as M2CMD_UCMD in the same functions.
        M2CMD_UCMD = 0xCC,
        MIICMD_STATUS = M2CMD_UCMD,
        M2CMD_FEEDBACK = M2CMD_UCMD,
    }

    /// <summary>Bus-servo APPINFO codes (bytes 2-3).</summary>
    public enum MIICMD_APPINFO : ushort
    {
        Pnn_APP_BUSSERVO_INIT = CMD_APPINFO.Pnn_APP_BUSSERVO_INIT,
        Pnn_APP_BUSSERVO_SERVO_MODE = 0x3002,
        Pnn_APP_BUSSERVO_ENABLE_MONITOR = 0x3004,
        // 030 writes it as byte 1 (the length) of its 24-byte servo answer, as 037 writes 17 + 7.
        Pnn_APP_MII2P_SERVO_STATUS2 = 0x18,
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
