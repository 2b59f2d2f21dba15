-- The UI's Lua state (Scripts.Lua): functions the screens call by path.
Scripts = Scripts or {}
Scripts.Auto = Scripts.Auto or {}

-- Start button of a channel: the tocs' Target.Auto.ProcessStart in the main Lua state.
function Scripts.Auto.ProcessStart(channel)
    return CLR.MainLua.Call("Target.Auto.ProcessStart", channel)
end

-- The diagnosis window (008), opened with Ctrl+Shift+D (keyboard hook; Windows): Phoenix.G.Diagnosis.Show / .Close / .IsShowing.
luanet.load_assembly("Diagnosis")
Diagnosis = luanet.import_type("Diagnosis.XDiagnosis")()
Diagnosis:Launch(true)
CLR.Phoenix.AddPhoenix("G.Diagnosis", Diagnosis)
