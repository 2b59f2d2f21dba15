using System;
using Bravevia.Phoenix.MotionControl.Protocol;

namespace Bravevia.Phoenix.MotionControl.ParseEngine
{
    public abstract partial class ManualEngineBase
    {
        /// <summary>
        /// Handles one up-buffer entry of the issuer: its notifications set IssuerState, from which State
        /// follows. Once the issuer reports Stopped, the pump goes back to waiting, unless a run started after it
        /// (its Start read in the same drain) sets it polling again.
        /// </summary>
        private unsafe void ProcessCode(IntPtr ptr)
        {
            if ((NcCode)(*(int*)ptr) != NcCode.Notify)
            {
                return;
            }
            NcNotify* notify = (NcNotify*)ptr;
            switch ((Notify)notify->MsgId)
            {
                case Notify.Start:
                case Notify.Resumed:
                    IssuerState = IssuerState.RunNormal;
                    IsStarting = false;
                    StartPump();
                    break;
                case Notify.Paused:
                    IssuerState = IssuerState.PausedNormal;
                    break;
                case Notify.Stopped:
                    IssuerState = notify->Reason == 3 ? IssuerState.Abort : IssuerState.StopNormal;
                    StopPump();
                    break;
            }
            UpdateState();
        }
    }
}
