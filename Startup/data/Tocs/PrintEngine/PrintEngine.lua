-- The label printer (093): Phoenix.G.PrintEngine.ShowSetting = true opens its settings window.
luanet.load_assembly("PrintEngine")
CLR.Phoenix.AddPhoenix("G.PrintEngine", luanet.import_type("PrintEngine.PrintEngine")())
