-- Task engine script: the channel's task pipeline (one worker) on the parse core module.
local core = require "ParseCore"
local version, pipeline, worker, pipelineName, channelName, singleFlag

function SetVersion(v) version = v end
function CreateTaskPE(dir) pipeline, worker = core.create("task") return pipeline, worker end
function DeleteTaskPE() core.delete(worker) end
function GetPointers() return core.pointers() end
function SetPipeLineName(name) pipelineName = name end
function SetChannelName(name) channelName = name end
function PipelineInitialize(peLua) return core.initialize(worker, peLua) end
function PipelineAbort() return core.abort(worker) end
function PipelineReset() return core.abort(worker) end
function SynSetting(dataLua) return true end
function CanBackWard() return false end
function Map(luaState) return true end
function GetNumberOfAxis() return 0 end
function SetSingleFlag(flag) singleFlag = flag end
function Pause(reason) return true end
function Continue() return true end
function LoadTaskFile(fileName) return core.load(worker, fileName) end
function LoadTaskMemory(code, size) return core.loadmemory(worker, code) end
function UnLoad() return core.unload(worker) end
function Start(taskType, from, to) return core.start(worker, taskType, from, to) end
function ReplaceWorker(fileType) return 0 end
