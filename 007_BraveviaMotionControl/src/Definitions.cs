/*
 * Declares the contracts shared by the controller classes and the layouts of the memory blocks
 * exchanged with the driver. Every request struct opens with an FNAP_HEADER filled by
 * FNAP_HEADER.Initialize with the in and out sizes, the kernel object name and the function name.
 * Controller passes that header's address to DeviceIoControl and then reads answer fields such as
 * Controller, Ret or Value from the same struct. The Sequential layouts and Pack values fix the
 * field offsets the driver sees, so reordering or retyping a field changes the block the driver
 * reads and writes.
 */
using System;
using System.Runtime.InteropServices;

namespace Bravevia.MotionControl
{
    /// <summary>A function block of a controller, run on the app thread of its adapter.</summary>
    public interface IControllerApp
    {
        string AppName { get; }

        /// <summary>Takes a packet the controller sent up; true when this app consumed it.</summary>
        bool Dispatch(byte[] package);

        /// <summary>
        /// Controller.Update calls this once per pass on the app thread, after all pending packets
        /// have been dispatched.
        /// </summary>
        void Update();
    }

    public interface IPort<T>
    {
        T Value { get; set; }

        string Address { get; }
    }

    /// <summary>Receives the monitored servo data of one slot.</summary>
    public interface ICollector
    {
        void Write(MONITOR_SLOT slot, uint sn, int[] data);
    }

    /// <summary>The code of a port type is the first digit of its address.</summary>
    public enum PortType
    {
        IN_BIT_PORT = 1,
        OUT_BIT_PORT = 2,
        IN_ANALOG_PORT = 3,
        OUT_ANALOG_PORT = 4,
        INTER_BIT_PORT = 5,
        INTER_DM_BIT_PORT = 6,
        /// <summary>
        /// BitOut and AnalogOut share the values of OUT_BIT_PORT and OUT_ANALOG_PORT, so a switch
        /// over this enum cannot list both names of one value.
        /// </summary>
        BitOut = OUT_BIT_PORT,
        AnalogOut = OUT_ANALOG_PORT,
    }

    public enum ControllerType
    {
        Unknown,
        Controller,
        Panel,
        EC,
    }

    /// <summary>
    /// Registers a controller class under a model name (a class may carry several); given by
    /// position or by the named properties.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ControllerSubClassAttribute : Attribute
    {
        public ControllerSubClassAttribute()
        {
        }

        public ControllerSubClassAttribute(string name, string assembly, string @class, ControllerType type, string label, string description, bool isDefault)
        {
            Name = name;
            Assembly = assembly;
            Class = @class;
            Type = type;
            Label = label;
            Description = description;
            IsDefault = isDefault;
        }

        public string Name { get; set; }
        public string Assembly { get; set; }
        public string Class { get; set; }
        public ControllerType Type { get; set; }
        public string Label { get; set; }
        public string Description { get; set; }
        public bool IsDefault { get; set; }
    }

    #region native blocks shared with the driver

    /// <summary>One bit port: the value, the emulation byte (0xFF: none) and the polarity.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PortAttributes
    {
        public bool Value;
        public byte Emulate;
        public bool Polarity;

        public bool GetValue()
        {
            // An Emulate byte of 0xFF returns the real Value; any other byte forces the result, 0
            // to false and anything else to true. For example, Value true with Emulate 0 reads
            // false. Polarity is not applied here.
            return Emulate == 0xFF ? Value : Emulate != 0;
        }
    }

    /// <summary>Filter settings of one input bit.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct InPortBit
    {
        public bool bEnableFilter;
        public ushort nInterval;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct Analog
    {
        public int Value;
        public byte Offset;
        public int Length;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct ADAPTER
    {
        public byte nNumofBus;
        public byte nFirmwareVersion;
        public byte nFirmwareMinorVersion;
        public byte nFirmwareBuildNo;
        public ushort nErrorCode;
        public bool bPhysical;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct BUS
    {
        public const int MaxControllers = 16;
        public const int TypeNameLength = 32;

        public byte nBusNo;
        public byte nNumofController;
        /// <summary>
        /// The names of all controllers on the bus lie back to back, 32 bytes each, so the name of
        /// controller 3 starts at byte 96.
        /// </summary>
        public fixed byte szTypeNames[MaxControllers * TypeNameLength];
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct CONTROLLER
    {
        public const int MaxBitPorts = 512;
        public const int MaxAnalogPorts = 64;

        /// <summary>
        /// Controller.TypeName reads this with PtrToStringAnsi, which stops at the first zero byte,
        /// so the name needs a zero within its 32 bytes.
        /// </summary>
        public fixed byte szTypeName[BUS.TypeNameLength];
        public byte nNumofAxis;
        public bool bOnline;
        public byte nFirmwareVersion;
        public byte nFirmwareMinorVersion;
        public byte nFirmwareBuildNo;
        /// <summary>
        /// These pointers come from the driver in answer to FnapConfigure. Controller keeps the
        /// whole block and reaches the ports through them instead of copying the ports.
        /// </summary>
        public PortAttributes* pBitPortIn;
        public PortAttributes* pBitPortOut;
        public InPortBit* pInPortBit;
        public Analog* pAnalogIn;
        public Analog* pAnalogOut;
        /// <summary>
        /// The Controller constructor hands this fifo to the ServoMonitor app it creates.
        /// </summary>
        public BLOCKRINGBUFFER* pMonitorUpFifo;
    }

    /// <summary>Head of every request block: sizes, the kernel object name and the function.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct FNAP_HEADER
    {
        public const int NameLength = 64;

        public int nInSize;
        public int nOutSize;
        public fixed byte szFnapName[NameLength];
        public fixed byte szFunction[NameLength];

        /// <summary>
        /// Because header is an out parameter it starts fresh with both name buffers all zero, and
        /// Copy writes at most 63 bytes. The last byte therefore stays zero and the name stays
        /// terminated. For example, a 70-character name keeps its first 63 characters.
        /// Encoding.ASCII turns characters outside ASCII into '?'.
        /// </summary>
        public static void Initialize(out FNAP_HEADER header, int inSize, int outSize, string fnapName, string function)
        {
            header = new FNAP_HEADER { nInSize = inSize, nOutSize = outSize };
            fixed (byte* name = header.szFnapName)
            fixed (byte* func = header.szFunction)
            {
                Copy(fnapName, name);
                Copy(function, func);
            }
        }

        private static void Copy(string text, byte* target)
        {
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(text ?? string.Empty);
            int count = Math.Min(bytes.Length, NameLength - 1);
            Marshal.Copy(bytes, 0, (IntPtr)target, count);
        }

        public string FnapName
        {
            // The fixed statement pins szFnapName while PtrToStringAnsi reads up to the first zero
            // byte.
            get { fixed (byte* p = szFnapName) return Marshal.PtrToStringAnsi((IntPtr)p); }
        }

        public string Function
        {
            get { fixed (byte* p = szFunction) return Marshal.PtrToStringAnsi((IntPtr)p); }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal unsafe struct FNAP_ADAPTER_CONFIGURE
    {
        public FNAP_HEADER Header;
        public ADAPTER* Adapter;
        public int* PlcInternalMap;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal unsafe struct FNAP_BUS_CONFIGURE
    {
        public FNAP_HEADER Header;
        public BUS* Bus;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal unsafe struct FNAP_CONTROLLER_CONFIGURE
    {
        public FNAP_HEADER Header;
        public CONTROLLER* Controller;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP_BUSSERVO_CONFIGURE
    {
        public FNAP_HEADER Header;
        public byte ObjectId;
        public bool IsSimulated;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal unsafe struct FNAP_APP_INFO
    {
        /// <summary>
        /// WriteAppInfo refuses packets longer than this, so no packet copy can run past Data.
        /// </summary>
        public const int MaxLength = 256;

        public FNAP_HEADER Header;
        public int Length;
        public fixed byte Data[MaxLength];
        /// <summary>
        /// WriteAppInfo returns this flag. ReadAppInfo treats false, or a Length of 0 or below, as
        /// no packet waiting.
        /// </summary>
        public bool Ret;
    }

    /// <summary>Following-error check of one axis: gain, idle cycles, encoder ratio and the static and dynamic limits.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct ErrorDetect
    {
        public int KpNumerator;
        public int KpDenominator;
        public int IdleCycles;
        public int Numerator;
        public int Denominator;
        public int SteadyError;
        public int DynError;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP_ERROR_DETECT
    {
        public FNAP_HEADER Header;
        public int Axis;
        public ErrorDetect Detect;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP_AXIS_VALUE
    {
        public FNAP_HEADER Header;
        public int Axis;
        /// <summary>
        /// SetPErrEnable sends 1 or 0 here. GetPErrStatus casts the answer to byte, so only its low
        /// 8 bits reach the caller.
        /// </summary>
        public int Value;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP_INT_VALUE
    {
        public FNAP_HEADER Header;
        public int Value;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal unsafe struct FNAP_REG_INFO
    {
        public FNAP_HEADER Header;
        public fixed byte DeviceNo[64];
        public fixed byte SelfTest[64];
        public bool IsBoardMatched;
        public bool IsLimited;
        public uint RemainHours;
        public bool Ret;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal unsafe struct FNAP_REGISTER
    {
        public const int CodeLength = 128;

        public FNAP_HEADER Header;
        public fixed byte Code[CodeLength];
        public uint Result;
    }

    #endregion
}
