/*
 * Packed, fixed-size payload for native interop: a 4-byte length followed by a 250-byte buffer,
 * 254 bytes in all with no padding.
 */
using System;
using System.Runtime.InteropServices;

namespace Bravevia.Phoenix.MotionControl.BusServo
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct SdoTransferData
    {
        public const int MAX_DATA_SIZE = 250;

        public Int32 Length;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_DATA_SIZE)]
        public byte[] Content;
    }
}
