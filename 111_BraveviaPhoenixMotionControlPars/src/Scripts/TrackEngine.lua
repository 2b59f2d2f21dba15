-- Track engine script: the look-ahead pipeline (one track worker) on the parse core module.
local core = require "ParseCore"
local pipeline, worker, pipelineName, channelName
NcCodeIssuer = {}

function CreateTrackPE(dir)
  pipeline, worker = core.create("track")
  local hooks = core.pointers()
  NcCodeIssuer.GetProcAddress = function(name) return hooks[name] end
  return worker
end
function DeleteTrackPE() core.delete(worker) end
function SetPipeLineName(name) pipelineName = name end
function SetChannelName(name) channelName = name end
function PipelineInitialize(peLua) return core.initialize(worker, peLua) end
function PipelineAbort() return core.abort(worker) end
function PipelineReset() return core.abort(worker) end
function IsPipelineIdle() return core.isidle(worker) end
function SynSetting(dataLua) return true end
function ReplaceWorker(fileName, fileType) return 0 end
function LoadFile(fileName) return core.load(worker, fileName) end
function LoadMemory(code, size) return core.loadmemory(worker, code) end
function UnLoad() return core.unload(worker) end
function Start(workerState) return core.start(worker, workerState) end
function Stop() return core.abort(worker) end
function DoString(block) return core.loadmemory(worker, block) end
