using System;
using System.Collections.Generic;

namespace ZuaEditor
{
    /// <summary>
    /// What a debug session reports to the debugger UI (DebugCallback); called on the sessions' network threads.
    /// </summary>
    public interface IDebugCallback
    {
        void OnClientAttach(ThreadInfo threadInfo);
        void OnClientDetach(Guid sid);
        void OnClientSendMsg(Guid sid, int type, string msg);
        BreakPointInfo OnGetBreakPointInfo(out bool modified);
        void OnHitBreakPoint(HitBreakPointInfo hitBpInfo);
        void OnClientError(Guid sid, string error, string detail);
        void OnUpdateVars(int type, Dictionary<string, ResponseVariableInfo> varDict);
    }

    /// <summary>
    /// The "event" number of a debugger packet: C2S_* come from the debuggee (the LuaDebug.lua client, not in the
    /// checkout), S2C_* go to it; both sides must use these numbers.
    /// </summary>
    public enum DebugEventType
    {
        C2S_SetSocketName = 1,
        C2S_HITBreakPoint = 2,
        C2S_ReqVar = 3,
        C2S_NextResponse = 4,
        C2S_StepInResponse = 5,
        C2S_StepOutResponse = 6,
        C2S_LuaPrint = 7,
        C2S_GetBreakPoints = 8,

        S2C_SetBreakPoints = 51,
        S2C_RUN = 52,
        S2C_Continue = 53,
        S2C_ReqVar = 54,
        S2C_NextRequest = 55,
        S2C_StepInRequest = 56,
        S2C_StepOutRequest = 57,
    }
}
