using System;

namespace Bravevia.MotionControl
{
    public partial class ServoMonitor
    {
        /// <summary>
        /// Drains the monitor fifo. Each block is the slot (int), its serial number (uint) and one
        /// int per axis; the row is kept for GetLastData and handed to the collector while monitoring.
        /// </summary>
        public unsafe void Update()
        {
            if (pMonitorUpFifo == null || pMonitorUpFifo->nBlockSize < 8 + 4 * owner.NumofAxis)
            {
                return;
            }
            byte* block = stackalloc byte[pMonitorUpFifo->nBlockSize];
            while (pMonitorUpFifo->Read(block))
            {
                int slot = *(int*)block;
                uint sn = *(uint*)(block + 4);
                if (slot < 0 || slot >= NUMOF_MON_TOTAL)
                {
                    continue;
                }
                int[] row = monData[slot];
                for (int i = 0; i < row.Length; i++)
                {
                    row[i] = *((int*)(block + 8) + i);
                }
                if (slot == (int)MONITOR_SLOT.MON_COM_CMD)
                {
                    MonSN = sn;
                }
                else if (slot == (int)MONITOR_SLOT.PFEED)
                {
                    FeedbackSN = sn;
                }
                if (IsMonitoring && m_pCollector != null)
                {
                    m_pCollector.Write((MONITOR_SLOT)slot, sn, (int[])row.Clone());
                }
            }
        }
    }
}
