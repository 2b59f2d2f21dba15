-- The tocs of this installation: name = { dir = folder holding its toc.xml } (relative to the program's folder).
Tocs = {
    plugin = { dir = "Tocs/plugin" },
}
