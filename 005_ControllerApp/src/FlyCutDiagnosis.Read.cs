using System.Threading;
using Bravevia.MotionControl;

namespace ControllerApp
{
    public partial class FlyCutDiagnosis
    {
        /// <summary>
        /// Runs while the diagnosis is starting or running: takes each record of the controller's diagnosis
        /// fifo (PWM state and the X/Y/Z output pulses) into FlyCutDatas, and keeps the position converters
        /// up to date with the monitor between records.
        /// </summary>
        private unsafe void ReadThread()
        {
            BLOCKRINGBUFFER* fifo = (BLOCKRINGBUFFER*)diagnosisFifo;
            byte* block = stackalloc byte[System.Math.Max(fifo->nBlockSize, sizeof(FlyCutDiagnosisPlainData))];
            while (State == State.STARTING || State == State.RUNING)
            {
                FlushPos();
                if (!fifo->Read(block))
                {
                    Thread.Sleep(1);
                    continue;
                }
                FlyCutDiagnosisPlainData plain = *(FlyCutDiagnosisPlainData*)block;
                FlyCutDatas.Enqueue(new FlyCutDiagnosisData { PWMState = plain.PWMState, X = plain.X, Y = plain.Y, Z = plain.Z });
            }
        }
    }
}
