using System;
using System.Runtime.InteropServices;

namespace Bravevia.MotionControl
{
    // Request blocks of the realtime kernel objects (RTMCC, the issuers). Each starts with
    // FNAP_HEADER; fields after it are the request, and Ret/Value are written back.

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal unsafe struct FNAP_SETTING_DATA
    {
        public const int LuaStringLength = 4096;

        public FNAP_HEADER Header;
        public fixed byte LuaString[LuaStringLength];
        public bool Ret;
        public fixed byte ErrorBuf[256];
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal unsafe struct FNAP_MCC_CONFIGURE
    {
        public FNAP_HEADER Header;
        public int NumOfController;
        public int NumOfAxis;
        public MCC_SW* SW;
        public MCC_AXIS* Axes;
        public RingBufferEx* FeedbackFifo;
    }

    /// <summary>Binds an issuer to a channel; the kernel answers with its switch areas (sizes in bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal unsafe struct FNAP_ISSUER_CONFIGURE
    {
        public FNAP_HEADER Header;
        public int ChannelId;
        public int NumOfAxis;
        public int SWSize;
        public int AxisSize;
        public void* SW;
        public void* Axes;
        public RingBufferEx* UpFifo;

        public static FNAP_ISSUER_CONFIGURE Send(Device device, string fnapName, int channelId, int numOfAxis, int swSize, int axisSize)
        {
            // The kernel answers with the switch areas; a null SW is taken as a failed binding.
            FNAP_ISSUER_CONFIGURE fnap = new FNAP_ISSUER_CONFIGURE { ChannelId = channelId, NumOfAxis = numOfAxis, SWSize = swSize, AxisSize = axisSize };
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_ISSUER_CONFIGURE), sizeof(FNAP_ISSUER_CONFIGURE), fnapName, "FnapConfigure");
            device.DeviceIoControl(&fnap.Header);
            if (fnap.SW == null)
            {
                // Throwing instead of returning means no caller keeps a block whose SW is null.
                throw new InvalidOperationException("绑定" + fnapName + "失败");
            }
            return fnap;
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP_CNC_VOID
    {
        public FNAP_HEADER Header;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP_INCREASE_RUN
    {
        public FNAP_HEADER Header;
        public int Index;
        public int Direction;
        public bool Ret;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP_INCREASE_FRP
    {
        public FNAP_HEADER Header;
        /// <summary>
        /// The header is 136 bytes (two ints and two 64-byte names), so Index sits at 136 and Frp,
        /// aligned to 8, at 144. Reordering fields moves what the kernel reads.
        /// </summary>
        public int Index;
        public double Frp;
        public bool Ret;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP_JOG_RUN
    {
        public FNAP_HEADER Header;
        public int Index;
        public int Direction;
        public bool Ret;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP_JOG_FRP
    {
        public FNAP_HEADER Header;
        public int Index;
        public double Frp;
        public bool Ret;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal unsafe struct FNAP_SPA_CONFIGURE
    {
        public FNAP_HEADER Header;
        public RingBufferEx* UpFifo;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal unsafe struct FNAP_DAE_CONFIGURE
    {
        public const int MaxGroups = 16;

        public FNAP_HEADER Header;
        public int GroupCount;
        // MaxGroups DoubleAxesGroup records of three ints each.
        public fixed int Groups[MaxGroups * 3];
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP_DAE_GET_ERROR
    {
        public FNAP_HEADER Header;
        public int GroupIndex;
        public double DoubleAxesError;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP_ESTOP_DATAFP
    {
        public FNAP_HEADER Header;
        public int Index;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP__REV_COMPENSATE_DATAFP
    {
        public FNAP_HEADER Header;
        public int Index;
        public double PhysicalPosition;
        public double BevelPosition;
        public double RevPosition;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP_REFERENCE_DATAFP
    {
        public FNAP_HEADER Header;
        public int Index;
        public bool Value;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP_MCCK_FEED_BACK_PULSE
    {
        public FNAP_HEADER Header;
        public int Index;
        /// <summary>
        /// The long is aligned to 8, so Index sits at 136 and Value at 144.
        /// </summary>
        public long Value;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP_POSITION_DATAFP
    {
        public FNAP_HEADER Header;
        public int Index;
        public double Value;
        /// <summary>
        /// Value sits at 144, followed by the two one-byte bools at 152 and 153.
        /// </summary>
        public bool RevComp;
        public bool Ret;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP_PLC_AX_STATUS_DATAFP
    {
        public FNAP_HEADER Header;
        public int Index;
        public int Type;
        public bool Force;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP_MCCK_FEEED_BACK_SN
    {
        public FNAP_HEADER Header;
        public uint Value;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP_MCCK_LOCK_TIME
    {
        public FNAP_HEADER Header;
        public int Index;
        public int Value;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP_MCCK_FIFO_COUNT
    {
        public FNAP_HEADER Header;
        public int CFifoCount;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP_SHUNT_ENABLE
    {
        public FNAP_HEADER Header;
        public int SrcIndex;
        public bool Enable;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP_SPA_ENABLE
    {
        public FNAP_HEADER Header;
        public bool Enable;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP_NCCMDISSUER_CTRLSTATE
    {
        public FNAP_HEADER Header;
        public int State;
        public int PauseReason;
        public bool Ret;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP_NCCMDISSUER_ISENTERHWGEAR
    {
        public FNAP_HEADER Header;
        public bool IsEnterHWGear;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP_NCCMDISSUER_FRP
    {
        public FNAP_HEADER Header;
        public double Frp;
        public bool Ret;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP_NCCMDISSUER_G00FRP100
    {
        public FNAP_HEADER Header;
        public bool IsG00Frp100;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP_NCCMDISSUER_SINGLEFLAG
    {
        public FNAP_HEADER Header;
        public int Flag;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP_NCCMDISSUER_STATE_DESC
    {
        public FNAP_HEADER Header;
        public int State;
        public int PECtrCmd;
        public int WriteNotify;
        public int ReadNotify;
        public int UpFifoFreeCount;
        public int UpFifoCount;
        public int DownFifoFreeCount;
        public int DownFifoCount;
        /// <summary>
        /// The eight ints end at 168, so IsMccActive sits at 168 and CurFrp is padded to 176.
        /// </summary>
        public bool IsMccActive;
        public double CurFrp;
        public double UserG00Frp;
        public double UserGXXFrp;
    }

    /// <summary>Carries a PLC upload between the caller and the app thread.</summary>
    class LambdaPLCParaMeters
    {
        public byte[] BinFileContent { get; set; }
        /// <summary>
        /// As a ushort the cycle is capped at 65535.
        /// </summary>
        public ushort CycleUs { get; set; }
        public ArgumentException ArgExcetion { get; set; }
        public ApplicationException StepException { get; set; }
    }

    /// <summary>How a connection config packet is applied by the controller.</summary>
    enum AppMethod : byte
    {
        Setwrite = 1,
    }
}
