using System;

namespace Bravevia.MotionControl
{
    public partial class FirmWareUpdate
    {
        private const int HALF_BLOCK = BLOCK_SIZE / 2;

        /// <summary>
        /// Sends the next 256-byte block as two packets of 128 bytes (a packet length is one byte):
        /// frame 0xFF00 for the first block, 0xFF02 for the last, 0xFF01 between. Byte 3 tells the
        /// half. Then it waits in READING for the block's answer.
        /// </summary>
        private unsafe void SendUpdatePackage()
        {
            if (sendCount >= totalCount)
            {
                Step = UpdateStep.READING;
                return;
            }
            ushort frame = sendCount == 0 ? (ushort)0xFF00 : (sendCount == totalCount - 1 ? (ushort)0xFF02 : (ushort)0xFF01);
            for (int half = 0; half < 2; half++)
            {
                byte[] package = new byte[4 + HALF_BLOCK];
                package[0] = (byte)package.Length;
                fixed (byte* p = package)
                {
                    *(UInt16*)(p + 1) = frame;
                }
                package[3] = (byte)half;
                Array.Copy(buffer, sendCount * BLOCK_SIZE + half * HALF_BLOCK, package, 4, HALF_BLOCK);
                if (!owner.WriteAppInfo(package))
                {
                    ErrorCode = SEND_FRAME_ERROR.SEND_FRAME_ERROR_WRITE_PACKET;
                    Step = UpdateStep.IDLE;
                    return;
                }
            }
            sendCount++;
            Step = UpdateStep.READING;
        }
    }
}
