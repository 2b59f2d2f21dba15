-- Boot script of the plugin toc, run in the main Lua state while the tocs load.
Plugin = { Loaded = true, Initialized = false }

Target = Target or {}
Target.Auto = Target.Auto or {}

-- Called by the target engine once the runtime is initialized (after the other tocs' initializers).
local initialize = Target.__Initialize
function Target.__Initialize()
    if initialize then initialize() end
    Plugin.Initialized = true
end

-- Start of a channel's automatic program (the UI's Scripts.Auto.ProcessStart).
function Target.Auto.ProcessStart(channel)
    CLR.Phoenix.SetPhoenix("G.Ch" .. tostring(channel) .. ".Auto.StartCode", true)
end
