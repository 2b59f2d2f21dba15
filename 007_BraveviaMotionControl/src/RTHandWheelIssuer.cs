/*
 * Wraps one channel's handwheel issuer in the kernel. Configure sends a configure request sized
 * for HANDWHEELISSUER_CONFIG, with one double per axis. It keeps the returned up-FIFO and wraps
 * the returned switch block in SWHandwheel. Enter, Leave and Abort each send a request without
 * arguments and return the kernel's Ret. IsActive, ChannelId and State read the shared block, and
 * fall back to the CIssuer defaults (false, -1, 0) until Configure has run.
 */
using System.Runtime.InteropServices;

namespace Bravevia.MotionControl
{
    /// <summary>Handwheel issuer of a channel: Enter starts the handwheel following, Leave ends it.</summary>
    public class RTHandWheelIssuer : CIssuer
    {
        public RTHandWheelIssuer(RTCNC cnc, string name)
        {
            Owner = cnc;
            FnapName = name;
        }

        /// <summary>
        /// SW is null before Configure, so the base value is returned.
        /// </summary>
        public override bool IsActive => SW?.IsActive ?? base.IsActive;

        public override int ChannelId => SW?.ChannelId ?? base.ChannelId;

        public override int State => SW?.State ?? base.State;

        public SWHandwheel SW { get; private set; }

        internal unsafe void Configure(int channelId, int numOfAxis)
        {
            FNAP_ISSUER_CONFIGURE fnap = FNAP_ISSUER_CONFIGURE.Send(Owner.Owner, FnapName, channelId, numOfAxis, sizeof(HANDWHEELISSUER_CONFIG), sizeof(double));
            AxisCount = numOfAxis;
            UpFifo = fnap.UpFifo;
            // SWHandwheel reads through the kernel's pointer, so its properties show the block's
            // current values, not a copy made here.
            SW = new SWHandwheel((HANDWHEELISSUER_CONFIG*)fnap.SW);
        }

        public bool Enter()
        {
            return Send("FnapEnter");
        }

        public bool Leave()
        {
            return Send("FnapLeave");
        }

        public bool Abort()
        {
            return Send("FnapAbort");
        }

        private unsafe bool Send(string function)
        {
            FNAP_ISSUER_RESULT fnap = new FNAP_ISSUER_RESULT();
            // Ret starts false in a new struct, so a request the kernel leaves untouched reports
            // false.
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_ISSUER_RESULT), sizeof(FNAP_ISSUER_RESULT), FnapName, function);
            Owner.Owner.DeviceIoControl(&fnap.Header);
            return fnap.Ret;
        }
    }

    /// <summary>View over the handwheel issuer's shared config block.</summary>
    public unsafe class SWHandwheel : BaseSwitchAreaObject<HANDWHEELISSUER_CONFIG>
    {
        public SWHandwheel(HANDWHEELISSUER_CONFIG* pointer) : base(pointer)
        {
        }

        public bool IsActive => Pointer->IsActive;
        public int ChannelId => Pointer->ChannelId;
        public int State => Pointer->State;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct HANDWHEELISSUER_CONFIG
    {
        public bool IsActive;
        public int ChannelId;
        public int State;
    }

    /// <summary>A request without arguments whose result the kernel writes back.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct FNAP_ISSUER_RESULT
    {
        public FNAP_HEADER Header;
        public bool Ret;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal unsafe struct FNAP_ISSUER_MAP
    {
        /// <summary>
        /// CIssuer.Map clips the axis count to this, and entries past it are not sent.
        /// </summary>
        public const int MaxAxes = 32;

        public FNAP_HEADER Header;
        public int AxisCount;
        public fixed int Map[MaxAxes];
        public bool Ret;
    }
}
