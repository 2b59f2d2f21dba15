/*
 * Checks the machine add-in's component handling. Disabling a component renames its related NcTune
 * manifest aside, and enabling it renames the manifest back. Saving the component list rewrites
 * the OEM tocs file without a toc marked off. The machine manifest registers its autostart
 * commands and config-tree items. The tests work on singletons and real files, and restore or
 * delete what they write.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Input;
using ICSharpCode.Core;
using Machine;
using NcConfig.Controls.ConfigTree;
using Xunit;

namespace NcConfig.Tests
{
    [Collection("AddInTree")]
    public class MachineTests
    {
        [Fact]
        public void ComponentOnOffRenamesItsNcTuneManifest()
        {
            var component = LabelViewModel.Instance;
            // The NcTune folder is resolved from DefaultPath, one level up and then into
            // AddIns/NcTune.
            var dir = Path.GetFullPath(Path.Combine(MachineComponentsViewModel.Instance.DefaultPath, "..", "AddIns", "NcTune", "LabelTune"));
            Directory.CreateDirectory(dir);
            var manifest = Path.Combine(dir, "LabelTune.addin");
            File.WriteAllText(manifest, "<AddIn name=\"LabelTune\"/>");
            try
            {
                component.RelatedNcTunes = new List<string> { "LabelTune" };
                component.IsEnabled = false;
                component.UpdateNcTune();
                // Disabling appends .org to the manifest, so the file no longer ends in .addin.
                Assert.False(File.Exists(manifest));
                Assert.True(File.Exists(manifest + ".org"));

                component.IsEnabled = true;
                component.UpdateNcTune();
                Assert.True(File.Exists(manifest));
                Assert.False(File.Exists(manifest + ".org"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void SavingTheComponentListRewritesTocsLuaWithoutTheDisabledToc()
        {
            var model = MachineComponentsViewModel.Instance;
            var tocs = model.OEMPath + "Tocs.lua";
            // The existing file, if any, is kept in memory and written back afterwards; null means
            // there was none to restore.
            string saved = File.Exists(tocs) ? File.ReadAllText(tocs) : null;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(tocs)));
            // Two entries, Drill and Saw, written in the tocs table format.
            File.WriteAllText(tocs, "Tocs = { }\nTocs.__TocFiles = {\n\t{\"Drill\", \"Drill/\"};\n\t{\"Saw\", \"Saw/\"};\n}");
            try
            {
                // Only Saw is marked false. Drill is absent from the dictionary and must still be
                // written.
                model.SaveTocFun(new Dictionary<string, bool> { { "Saw", false } });
                string written = File.ReadAllText(tocs);
                Assert.Contains("\"Drill\"", written);
                Assert.DoesNotContain("\"Saw\"", written);
            }
            finally
            {
                if (saved == null)
                    File.Delete(tocs);
                else
                    File.WriteAllText(tocs, saved);
            }
        }

        [Fact]
        public void MachineManifestRegistersTheConfigTreeAndAutostart()
        {
            // Building the autostart path creates the command object of each codon on it.
            var autostart = AddInTree.BuildItems<ICommand>("/SharpDevelop/Workbench/AutostartNothingLoaded", null);
            Assert.Contains(autostart, c => c is MachineComponentsViewAutoCommand);
            Assert.Contains(autostart, c => c is LabelCommand);
            var machinePart = ConfigTreeService.FindTreeItem("MachinePart");
            // MachinePart carries the component view command, and Label is a separate tree item
            // found by its id.
            Assert.IsType<MachineComponentsViewCommand>(machinePart.Command);
            Assert.Equal("Label", ConfigTreeService.FindTreeItem("Label").Label);
        }
    }
}
