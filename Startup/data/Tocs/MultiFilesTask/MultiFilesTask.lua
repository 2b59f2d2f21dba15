-- The multi-file task list (073/074): the view model registers itself as G.MultiTaskManageViewModel.
luanet.load_assembly("MultiFilesTask")
local taskList = luanet.import_type("MultiFilesTask.MultiTaskManageProxy").MultiTaskManageViewModel
