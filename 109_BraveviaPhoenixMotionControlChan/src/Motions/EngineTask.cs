/*
 * Exposes commands for a program or task as write-only properties, where each setter turns the
 * assigned value into an asynchronous request passed to SendRequest, so assigning a property
 * issues a command instead of storing state. Assigning true sends the named action. Assigning
 * false sends a stop-type request for most properties, but the request chosen for false differs
 * from property to property. Pause alone skips SendRequest and calls engine.Pause, returning its
 * result. Every accessor and method is marked NoInlining, so each stays its own call frame.
 */
using Bravevia.Phoenix.MotionControl.Protocol;
using System.Runtime.CompilerServices;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    public partial class EngineTask:TaskBase
    {
        public bool StartCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning false sends StopCodeTask, not the StopTask that Start and the other
                // run setters send.
                SendRequest(value ? Bravevia.Phoenix.MotionControl.Protocol.AsynchRequestIssuerType.WriteCode : Bravevia.Phoenix.MotionControl.Protocol.AsynchRequestIssuerType.StopCodeTask);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool StartMemoryCode()
        {
            // The result is true as soon as the request is handed to SendRequest, whatever then
            // happens to the request.
            SendRequest(AsynchRequestIssuerType.ExecuteMemoryCode);
            return true;
        }

        public bool Start
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Start and StartTask both send StopTask when false, so clearing either issues the
                // same request.
                SendRequest(value ? Bravevia.Phoenix.MotionControl.Protocol.AsynchRequestIssuerType.Run : Bravevia.Phoenix.MotionControl.Protocol.AsynchRequestIssuerType.StopTask);
            }
        }

        public bool StartTask
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SendRequest(value ? Bravevia.Phoenix.MotionControl.Protocol.AsynchRequestIssuerType.StartTask : Bravevia.Phoenix.MotionControl.Protocol.AsynchRequestIssuerType.StopTask);
            }
        }

        public bool Resume
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
           
                // Resume and ResumeTask differ only in the request sent for true, and both send
                // StopTask for false.
                SendRequest(value ? Bravevia.Phoenix.MotionControl.Protocol.AsynchRequestIssuerType.ResumeRuningProgram : Bravevia.Phoenix.MotionControl.Protocol.AsynchRequestIssuerType.StopTask);
            }
        }
        public bool ResumeTask
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SendRequest(value ? Bravevia.Phoenix.MotionControl.Protocol.AsynchRequestIssuerType.ResumeRuningTask : Bravevia.Phoenix.MotionControl.Protocol.AsynchRequestIssuerType.StopTask);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Pause(Bravevia.Phoenix.MotionControl.Protocol.IssuerPauseReason reason = Bravevia.Phoenix.MotionControl.Protocol.IssuerPauseReason.Pause)
        {
          

            // Unlike the setters, this goes straight to engine, so the caller receives its success
            // flag. The reason defaults to IssuerPauseReason.Pause.
            return engine.Pause(reason);
        }
        public bool Continue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SendRequest(value ? Bravevia.Phoenix.MotionControl.Protocol.AsynchRequestIssuerType.Continue : Bravevia.Phoenix.MotionControl.Protocol.AsynchRequestIssuerType.StopTask);
            }
        }

        public bool Stop
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SendRequest(value ? Bravevia.Phoenix.MotionControl.Protocol.AsynchRequestIssuerType.Stop : Bravevia.Phoenix.MotionControl.Protocol.AsynchRequestIssuerType.StopTask);
            }
        }

        public bool Abort
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SendRequest(value ? Bravevia.Phoenix.MotionControl.Protocol.AsynchRequestIssuerType.Abort : Bravevia.Phoenix.MotionControl.Protocol.AsynchRequestIssuerType.StopTask);
            }
        }
        public string LoadFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The assigned string is forwarded as the request argument with no check here, so
                // a null or empty path reaches SendRequest unchanged.
                SendRequest(AsynchRequestIssuerType.LoadFile, value);
            }
        }
        public bool Unload
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // False sends StopMoveTask rather than StopTask.
                SendRequest(value ? AsynchRequestIssuerType.UnloadFile : AsynchRequestIssuerType.StopMoveTask);
            }
        }
        public bool PreAnalyze
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // False sends Abort, the same request that assigning true to Abort sends.
                SendRequest(value ? AsynchRequestIssuerType.PreAnalyzeCode : AsynchRequestIssuerType.Abort);
            }
        }
        public bool StopAnalyze
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // False sends Ignore rather than any stop or abort request.
                SendRequest(value ? AsynchRequestIssuerType.StopAnalyzeCode : AsynchRequestIssuerType.Ignore);
            }
        }
    }
}
