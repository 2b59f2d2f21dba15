namespace Bravevia.MotionControl
{
    public partial class FpgaOnlineUpdater
    {
        /// <summary>Takes the next answer from the up fifo: bytes 1..2 are its Pnn, byte 3 the error.</summary>
        private unsafe bool ReadUpFifo(ref ushort pnn, ref byte pnError)
        {
            if (m_pUpFifo == null || m_pUpFifo->nBlockSize < 4)
            {
                return false;
            }
            byte* block = stackalloc byte[m_pUpFifo->nBlockSize];
            if (!m_pUpFifo->Read(block))
            {
                return false;
            }
            pnn = *(ushort*)(block + 1);
            pnError = block[3];
            return true;
        }
    }
}
