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

-- Start of a channel's automatic program, the loaded one (the UI's Scripts.Auto.ProcessStart).
function Target.Auto.ProcessStart(channel)
    CLR.Phoenix.SetPhoenix("G.Ch" .. tostring(channel) .. ".Auto.Start", true)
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

-- The machine's target functions that NcTune's control pad (081: back home, back to fixed position, page resume,
-- selective machining) and the track view's anchor menu (096: move to anchor, work from anchor) call, through the
-- channel's own members: its memory code (Auto.Code, Auto.StartCode) moves the axes, Auto.TaskInfo.From/To give the
-- lines of the loaded program that its next run (Auto.Start) goes over, and each run's end (Auto.TaskEnded) is followed.
Target.Location = Target.Location or {}
Target.AdvAuto = Target.AdvAuto or {}

-- Per channel: the line at which its program's last run stopped, and what to do once its current run ends normally.
local runs = {}

local function channelOf(channel) return CLR.Phoenix.GetPhoenix(("G.Ch%d"):format(channel)) end

local function onRunEnded(channel)
    local run, auto = runs[channel], channelOf(channel).Auto
    if not auto.Statistics.IsInNcCoding then run.stopped = auto.Statistics.CurrentLineNo end
    local follow = run.follow
    run.follow = nil
    if follow and auto.IsStoppedNormal then follow() end
end

local initializeRuns = Target.__Initialize
function Target.__Initialize()
    initializeRuns()
    for i = 0, CLR.Phoenix.GetPhoenix("G.Channels").Count - 1 do
        runs[i] = {}
        CLR.Callback.RegisterEventHandler(("G.Ch%d.Auto.TaskEnded"):format(i), onRunEnded, i)
    end
end

-- Moves the idle channel's axes named in positions there (G00; in machine coordinates with G53) by its memory
-- code, then does follow (if given) once they are there; false when the channel is not idle.
local function moveTo(channel, positions, machine, follow)
    local ch = channelOf(channel)
    if tostring(ch.State) ~= "Idle" then return false end
    local words = {}
    for i = 0, ch.Axes.Length - 1 do
        local position = positions[ch.Axes[i].Name]
        if position then table.insert(words, ("%s%.4f"):format(ch.Axes[i].Name, position)) end
    end
    runs[channel].follow = follow
    ch.Auto.Code = (machine and "G53 G00 " or "G00 ") .. table.concat(words, " ")
    ch.Auto.StartCode = true
    return true
end

-- Runs the idle channel's loaded program over the lines from-to (0: from the first / to the last); false when not started.
local function startProgram(channel, from, to)
    local ch = channelOf(channel)
    if tostring(ch.State) ~= "Idle" or (ch.Auto.FilePath or "") == "" then return false end
    ch.Auto.TaskInfo.From, ch.Auto.TaskInfo.To = from, to
    ch.Auto.Start = true
    return true
end

-- Back home: the channel's axes go back to their machine origin (each one's HomePosition) and count as homed there.
function Target.Location.ToORG(channel)
    local axes, origin = channelOf(channel).Axes, {}
    for i = 0, axes.Length - 1 do
        if tostring(axes[i].Type) ~= "Spindle" then origin[axes[i].Name] = axes[i].HomePosition end
    end
    return moveTo(channel, origin, true, function()
        for i = 0, axes.Length - 1 do axes[i].IsHomed = true end
    end)
end

-- Back to the machine's fixed position (Machine.FixedPosition of Tocs/Machine/Config.lua).
function Target.Location.ToFixedPosition(channel)
    return moveTo(channel, Machine.FixedPosition, true)
end

-- Page resume: the loaded program runs again from the line at which its last run stopped.
function Target.Auto.PageResume(channel)
    return startProgram(channel, runs[channel].stopped or 0, 0)
end

-- Selective machining: the loaded program runs over the lines the dialog put in Auto.TaskInfo.From/To.
function Target.AdvAuto.ChoseOperationStart(channel)
    local info = channelOf(channel).Auto.TaskInfo
    return startProgram(channel, info.From, info.To)
end

-- The anchor menu's channel: NcTune's current channel.
local function current() return ChannelManager.CurrentChannel.Index end

-- Move to anchor: the current channel's axes go to the point (in the program's coordinates).
function Target.AdvAuto.Locate(x, y, z)
    return moveTo(current(), { X = x, Y = y, Z = z })
end

-- Work from anchor: the current channel's axes go to the anchor's point, then its loaded program runs from the anchor's line.
function Target.AdvAuto.LocateAndMachine(line, sub, offset, x, y, z)
    local channel = current()
    return moveTo(channel, { X = x, Y = y, Z = z }, false, function() startProgram(channel, line, 0) end)
end
