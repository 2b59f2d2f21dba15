/*
 * Fixed native layouts shared with the device driver. PLC_SW holds three pointers: one to a
 * PLCData block and one to each port array. PLCData keeps its machine code and variable tables
 * inline as fixed buffers. Each FNAP_* request starts with an FNAP_HEADER, so a pointer to that
 * header can stand for the whole request.
 */
using System.Runtime.InteropServices;

namespace Bravevia.MotionControl
{
    public partial class RTPLC
    {
        internal const int NonPhxVarsCount = 512;

        internal const int PhxVarsCount = 512;

        internal const int MachineCodeLength = 131072;

        internal const int BitSWPortsCount = 256;

        internal const int AnalogSWPortsCount = 256;

        internal Device Owner { get; }

        internal string FnapName { get; }

        [StructLayout(LayoutKind.Sequential, Pack = 8)]
        public unsafe struct PLC_SW
        {
            public PLCData* plcData;

            public bool* bitPorts;

            public double* analogPorts;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 8)]
        public unsafe struct PLCData
        {
            /// <summary>
            /// Holds MachineCodeLength bytes inline (131072, that is 128 KiB). Sequential layout
            /// with Pack = 8 makes every field offset depend on the order and sizes of the fields
            /// above it.
            /// </summary>
            public fixed byte machineCode[MachineCodeLength];

            public fixed double nonPhxVars[NonPhxVarsCount];

            public fixed double phxInVars[PhxVarsCount];

            public fixed double phxOutVars[PhxVarsCount];

            public fixed byte phxVarsIOTypes[PhxVarsCount];

            public fixed byte phxVarsValueTypes[PhxVarsCount];
        }

        [StructLayout(LayoutKind.Sequential, Pack = 8)]
        internal unsafe struct FNAP_PLC_CONFIGURE
        {
            public FNAP_HEADER Header;

            /// <summary>
            /// Written by the device during FnapConfigure; RTPLC.Configure wraps it as SW.
            /// </summary>
            public PLC_SW* PLCSW;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 8)]
        internal struct FNAP_PLC_INITIALIZE
        {
            public FNAP_HEADER Header;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 8)]
        internal struct FNAP_PLC_START
        {
            public FNAP_HEADER Header;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 8)]
        internal struct FNAP_PLC_STOP
        {
            public FNAP_HEADER Header;
        }
    }
}
