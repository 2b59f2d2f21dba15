/*
 * Builds the toc project tree once, as the host does, and checks what it shows. A boot toc listed
 * in the OEM tocs file must appear under the tocs node with its toc file and manifest files, and
 * its context menus must match its boot and OEM state. The fixture files are written, the UI
 * add-in's autostart codon is built and the tree view model is initialised, then the files are
 * removed again, so the tree lives on in memory only. A second test checks that TocHelper.ClearDac
 * deletes the generated dac files and keeps any other file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using ICSharpCode.Core;
using NcConfig.ConfigHelper.Toc;
using NcConfig.Controls.Tree;
using Toc.Project.AddIn.Library;
using Toc.Project.AddIn.ViewModel;
using Xunit;

namespace NcConfig.AddIns.Tests
{
    [Collection("AddInTree")]
    public class TocProjectAddInTests
    {
        /// <summary>
        /// The toc tree as the host builds it: the autostart codon of UI.AddIn, then the pad's view loads the tree
        /// (a boot toc listed in tocs.lua and a UI folder). Loaded once: the tree view model is a singleton.
        /// </summary>
        internal static readonly Lazy<ProjectTreeViewModel> Tree = new Lazy<ProjectTreeViewModel>(() =>
        {
            var toc = Path.Combine(TocService.BootDir, "TreeToc");
            var ui = Phoenix.Instance.UIDir;
            Directory.CreateDirectory(toc);
            Directory.CreateDirectory(ui);
            Directory.CreateDirectory(TocService.OEMDir);
            try
            {
                // The single Lua entry pairs the toc's name with its folder, written with forward
                // slashes.
                File.WriteAllText(TocService.OEMLuaFile, "Tocs.__TocFiles = {\n  {\"TreeToc\", \"" + toc.Replace('\\', '/') + "\"},\n}\n");
                // The manifest lists only TreeToc.ncprog, so Other.lua is on disk but outside the
                // manifest.
                File.WriteAllText(Path.Combine(toc, "TreeToc.toc"), "Tocs.TreeToc = {}\nTocs.TreeToc.Manifest = {\n\t\"TreeToc.ncprog\",\n}\n");
                File.WriteAllText(Path.Combine(toc, "TreeToc.ncprog"), "-- program");
                File.WriteAllText(Path.Combine(toc, "Other.lua"), "-- not in the manifest");
                File.WriteAllText(Path.Combine(ui, "Main.xaml"), "<Grid/>");
                // notes.txt lets the UI test check that only matching file types are shown.
                File.WriteAllText(Path.Combine(ui, "notes.txt"), "not a UI file");
                // Reset runs before the build so TocService picks up the files just written. It
                // runs again in finally so later code does not see them.
                TocService.Instance.Reset();

                // BuildChildItem builds only the UIOnProjectStart codon of the autostart path, not
                // every autostart command.
                AddInTree.GetTreeNode("/SharpDevelop/Workbench/AutostartNothingLoaded").BuildChildItem("UIOnProjectStart", null);
                ProjectTreeViewModel.Instance.Init();
                return ProjectTreeViewModel.Instance;
            }
            finally
            {
                // The files are gone before Tree.Value returns; the tree keeps what it read during
                // Init.
                Directory.Delete(toc, true);
                Directory.Delete(ui, true);
                File.Delete(TocService.OEMLuaFile);
                TocService.Instance.Reset();
            }
        });

        /// <summary>
        /// Returns the labels of the items the node displays, which can be fewer than its ChildItem
        /// list.
        /// </summary>
        static string[] Shown(TreeItem node) => node.Items.Cast<TreeItem>().Select(i => i.Label).ToArray();

        [Fact]
        public void TocTreeShowsTheManifestFilesAndTheMenusOfABootToc()
        {
            var tree = Tree.Value;
            var tocs = tree.Tree.ListData.Single(n => n.ID == "tocs");
            var toc = tree.Tree.ListData.Single(n => n.Label == "TreeToc");
            // The parent is found by searching for the node that lists the toc as a child, and
            // that node must be the tocs node.
            Assert.Same(tocs, tree.Tree.ListData.Single(n => n.ChildItem.Contains(toc)));

            // The default view shows the toc file and the files its manifest lists.
            Assert.Equal(new[] { "TreeToc.ncprog", "TreeToc.toc" }, Shown(toc).OrderBy(l => l));
            // ChildItem holds one more node than the default view shows.
            Assert.Equal(3, toc.ChildItem.Count);

            // A boot toc in OEM mode can be backed up and get files, but not renamed, deleted, compared or restored.
            Assert.Equal(new[] { "New file...", "Back up...", "Restore from backup..." },
                toc.ContextMenu.Items.Cast<MenuItem>().Select(m => (string)m.Header));
            var file = toc.ChildItem.Single(n => n.Label == "TreeToc.ncprog");
            Assert.Equal(new[] { "Open", "Show in explorer" }, file.ContextMenu.Items.Cast<MenuItem>().Select(m => (string)m.Header));
            Assert.Equal(new[] { "Manage tocs...", "Collapse all" }, tocs.ContextMenu.Items.Cast<MenuItem>().Select(m => (string)m.Header));
        }

        [Fact]
        public void ClearDacDeletesOnlyTheGeneratedHmiTagVariableAndNominalFiles()
        {
            var dac = Phoenix.Instance.DAC;
            // Four of the names carry the generated extensions; Mods.dll is the one that must
            // survive.
            var files = new[] { "Main.hmi.dac", "Tags.gtag", "Vars.gvar", "Axes.nom", "Mods.dll" }.Select(f => Path.Combine(dac, f)).ToArray();
            try
            {
                foreach (var f in files)
                    File.WriteAllText(f, "");
                TocHelper.ClearDac();
                // Filtering by File.Exists leaves only the files ClearDac kept.
                Assert.Equal(new[] { "Mods.dll" }, files.Where(File.Exists).Select(Path.GetFileName));
            }
            finally
            {
                // File.Delete does not throw for a file that is already gone, so cleanup works
                // whatever ClearDac removed.
                foreach (var f in files)
                    File.Delete(f);
            }
        }
    }
}
