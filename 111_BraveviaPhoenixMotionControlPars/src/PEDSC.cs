/*
 * Holds one status snapshot of a worker thread as seven Int32 properties and one bool, formatted
 * by ToString.
 */
using System;

namespace Bravevia.Phoenix.MotionControl.ParseEngine
{
    public struct PEDSC
    {
        public Int32 ThreadState { get; set; }
        public Int32 ThreadId { get; set; }
        public Int32 NumofWorker { get; set; }
        public Int32 CurWorkerIndex { get; set; }
        public Int32 ErrorWorkerIndex { get; set; }
        public Int32 SingleFlag { get; set; }
        public Int32 TaskType { get; set; }
        public bool IsThreadAbort { get; set; }

        public override string ToString()
        {
            // As a verbatim literal, the output keeps its line breaks. NumofWorker is printed
            // under the label NumOfWorker.
            return string.Format(@"{{ThreadState:{0},ThreadId:{1},
                NumOfWorker:{2},CurWorkerIndex:{3},
                ErrorWorkerIndex:{4},SingleFlag:{5},
                TaskType:{6},IsThreadAbort:{7}}}",
                ThreadState, ThreadId, NumofWorker, CurWorkerIndex,
                ErrorWorkerIndex, SingleFlag, this.TaskType, IsThreadAbort);
        }
    };
}
