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

-- The control pad's jog buttons (NcTune's ManualCommand, on press and release): the jog of a core axis (the pad's
-- axis index) in direction "P" or "N" of the current channel (NcTune's ChannelManager), through the channel's Jog.
Target.Manual = Target.Manual or {}
luanet.load_assembly("NcTune.Base")
local ChannelManager = luanet.import_type("NcTune.Delegate.ChannelManager")

local function jog(axis, direction, on)
    local channel = ChannelManager.CurrentChannel
    for i = 0, channel.Axes.Length - 1 do
        if channel.Axes[i].Index == axis then
            channel:get_Item("Jog"):get_Item(i)[direction] = on
        end
    end
end

function Target.Manual.Start(axis, direction)
    jog(axis, direction, true)
end

function Target.Manual.Stop(axis, direction)
    jog(axis, direction, false)
end
