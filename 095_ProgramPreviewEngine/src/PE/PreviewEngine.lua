-- Preview engine script: the preview pipeline (one preview worker) on the preview core module.
local core
local pipeline, worker
ProgramPreview = {}

function CreatePreviewPE(dir)
  core = require "PreviewCore"
  pipeline, worker = core.create()
  local hooks = core.pointers()
  ProgramPreview.GetProcAddress = function(name) return hooks[name] end
  return worker
end
function DeletePreviewPE() core.delete(worker) return true end
function SetPipeLineName(name) end
function SetChannelName(name) end
function PipelineInitialize(peLua) return true end
function PipelineAbort() return core.abort(worker) end
function PipelineReset() return core.abort(worker) end
function IsPipelineIdle() return core.isidle(worker) end
function SynSetting() return true end
function ReplaceWorker(fileName, fileType) return 0 end
function LoadFile(fileName) return core.load(worker, fileName) end
function LoadMemory(code, size) return core.loadmemory(worker, code) end
function UnLoad() return core.unload(worker) end
function Start(workerState) return core.start(worker) end
function Stop() return core.abort(worker) end
function DoString(block) return core.loadmemory(worker, block) end
