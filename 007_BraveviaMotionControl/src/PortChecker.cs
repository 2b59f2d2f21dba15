using System.Runtime.InteropServices;

namespace Bravevia.MotionControl
{
    // Blocks of the kernel's port checker (counting pulses on a bit port, e.g. the tool disc of 102 DiskTool).

    /// <summary>A bit port as the kernel addresses it; PortType 0 output, 1 input, 0xFF invalid.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct PortInfo
    {
        public byte PortType;
        public byte BusNo;
        public byte CtrlNo;
        public byte Offset;
    }

    /// <summary>Result block the kernel fills while a check runs; Validation is cleared to hand it back.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct PortCheckResult
    {
        public bool Validation;
        public bool IsEnded;
        public int ActualTimes;
        public int ErrorCode;
    }

    /// <summary>One port check: count ExpectTimes pulses of CheckValue on CheckPort, then set SetPort to SetValue after ResetDelay.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct PortChecker
    {
        public PortInfo CheckPort;
        public bool CheckValue;
        public PortInfo SetPort;
        public bool SetValue;
        public int ExpectTimes;
        public int TimeOut;
        public int ResetDelay;
        /// <summary>Set by the kernel when it takes the check.</summary>
        public PortCheckResult* CheckResult;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP_PORT_CHECKER
    {
        public FNAP_HEADER Header;
        public PortChecker Checker;
        public bool Ret;
    }

    public unsafe partial class Device
    {
        /// <summary>Hands a port check to the kernel; false when it did not take it (no result block).</summary>
        public bool CreatePortChecker(ref PortChecker checker)
        {
            FNAP_PORT_CHECKER fnap = new FNAP_PORT_CHECKER { Checker = checker };
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_PORT_CHECKER), sizeof(FNAP_PORT_CHECKER), FnapName, "FnapCreatePortChecker");
            DeviceIoControl(&fnap.Header);
            checker = fnap.Checker;
            return fnap.Ret && checker.CheckResult != null;
        }
    }
}
