-- The program preview (095): Phoenix.G.Preview.LoadFilePath = "<file>" previews a program of channel 0.
luanet.load_assembly("ProgramPreviewEngine")
local preview = luanet.import_type("ProgramPreviewEngine.Preview")()
preview:Initialization("Ch0")
CLR.Phoenix.AddPhoenix("G.Preview", preview)
