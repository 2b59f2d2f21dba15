-- The link to the label/cutting machine (065); its handshake variables G.LBLigature.* belong to the PLC.
luanet.load_assembly("LBLigature")
CLR.Phoenix.AddPhoenix("G.LBLigatureInterface", luanet.import_type("LBLigature.LigatureInterface")())
