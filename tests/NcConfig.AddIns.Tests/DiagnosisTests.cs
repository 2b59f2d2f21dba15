/*
 * Runs the health analysis of SystemExaViewModel, using the plug-ins the AddInTree fixture loads,
 * over a scratch configuration. The configuration has a Setting.lua that names the IO file, a TOC
 * folder with a BOM-less and a BOM-marked .mod file, and an ncprog calling OldMove. It also has a
 * PE Lua declaring OldMove, a Lua file using a long-form address, and a Mods.dll with old
 * timestamps. The Phoenix singleton is swapped through its private static field so a fresh
 * instance reads the new setting; the finally block restores it and resets TocService.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Diagnosis;
using NcConfig.ConfigHelper.Toc;
using Xunit;

namespace NcConfig.AddIns.Tests
{
    /// <summary>
    /// The collection shares AddInTreeFixture, so the add-in tree is loaded once, before this test
    /// runs.
    /// </summary>
    [Collection("AddInTree")]
    public class DiagnosisTests
    {
        [Fact]
        public void HealthAnalysisWithThePlugInsOfTheManifestsReportsLongAddressesAndAnsiFiles()
        {
            // The configuration's Setting.lua names the IO file; Phoenix reads it when it is created.
            var instanceField = typeof(Phoenix).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static);
            // The current instance is kept so the finally block can put it back.
            var saved = Phoenix.Instance;
            var setting = Path.Combine(saved.DefaultConfigDir, Phoenix.SETTING_FILE_NAME);
            Directory.CreateDirectory(saved.DefaultConfigDir);
            File.WriteAllText(setting, "__Setting.IOFilePath = \"IO.xml\"\n");
            // Nulling the field makes the next Phoenix.Instance build a new instance that reads
            // the setting just written.
            instanceField.SetValue(null, null);
            var boot = Phoenix.Instance.BootDir;
            var mods = Path.Combine(Phoenix.Instance.DAC, "Mods.dll");
            var toc = Path.Combine(TocService.BootDir, "Scan");
            var lua = Path.Combine(boot, "ScanLua");
            var pe = Path.Combine(boot, "PE");
            Directory.CreateDirectory(toc);
            Directory.CreateDirectory(lua);
            Directory.CreateDirectory(pe);
            Directory.CreateDirectory(TocService.OEMDir);
            try
            {
                // Backslashes become forward slashes because a backslash starts an escape in a Lua
                // string literal.
                File.WriteAllText(TocService.OEMLuaFile, "Tocs.__TocFiles = {\n  {\"Scan\", \"" + toc.Replace('\\', '/') + "\"},\n}\n");
                File.WriteAllText(Path.Combine(toc, "Scan.toc"), "Tocs.Scan = {}\n");
                File.WriteAllText(Path.Combine(toc, "Ansi.mod"), "<Mod/>");
                // UTF8Encoding(true) writes a byte order mark; Ansi.mod is written without one,
                // and only Ansi.mod is expected to be reported as ANSI.
                File.WriteAllText(Path.Combine(toc, "Utf8.mod"), "<Mod/>", new UTF8Encoding(true));
                File.WriteAllText(Path.Combine(toc, "Scan.ncprog"), "OldMove(1)\n-- OldMove(2)\nMove(3)\n");
                File.WriteAllText(mods, "");
                // Old creation and write times make the source files newer than Mods.dll.
                File.SetCreationTime(mods, new DateTime(2000, 1, 1));
                File.SetLastWriteTime(mods, new DateTime(2000, 1, 1));
                // Motion.lua in the PE folder declares OldMove through an @local annotation; the
                // call check below expects the ncprog's call to it to be reported.
                File.WriteAllText(Path.Combine(pe, "Motion.lua"), "-- @local $OldMove$\n");
                File.WriteAllText(Path.Combine(lua, "Axis.lua"), "local p = Phoenix.G.Axes[1].Position\nlocal q = #Axes[1].Position\n");
                // Reset makes TocService read the new OEM file and TOC folder.
                TocService.Instance.Reset();

                var analysis = new SystemExaViewModel();
                // Either completion or cancellation sets the event, and the wait gives up after 30
                // seconds.
                var done = new ManualResetEventSlim();
                analysis.AnalysisComplete += done.Set;
                analysis.CancelComplete += done.Set;
                analysis.Start();
                Assert.True(done.Wait(30000));

                // One category per plug-in manifest, all scanned.
                Assert.Equal(new[] { "Addresses", "File risks", "Programming rules" }, analysis.AnalysisContent.Select(a => a.Name).OrderBy(n => n));
                Assert.All(analysis.AnalysisContent, a => Assert.Equal(AnalysisStatus.Completed, a.Status));
                var found = analysis.AnalysisContent.SelectMany(a => a.NodeData).SelectMany(n => n.DetailItems).ToList();

                var address = Assert.Single(found, d => d.CheckResult == "Long address form");
                Assert.Equal("Phoenix.G.Axes[1].Position", address.CheckObject);
                Assert.Contains(Path.Combine(lua, "Axis.lua") + ", line 1", address.CheckDetail);

                var ansi = Assert.Single(found, d => d.CheckResult == "The file is ANSI-encoded");
                Assert.Equal("Ansi.mod", ansi.CheckObject);
                var dll = Assert.Single(found, d => d.CheckResult == "A source file is newer than the compiled file");
                Assert.Equal("Mods.dll", dll.CheckObject);

                // The call in a comment is no call.
                var call = Assert.Single(found, d => d.CheckResult == "Calls an obsolete or private function");
                Assert.Contains(", line 1", call.CheckDetail);
            }
            finally
            {
                // The scratch folders and files are removed even when an assertion fails.
                Directory.Delete(toc, true);
                Directory.Delete(lua, true);
                Directory.Delete(pe, true);
                File.Delete(TocService.OEMLuaFile);
                File.Delete(mods);
                File.Delete(setting);
                // Puts the saved Phoenix instance back, and the Reset that follows makes
                // TocService reread the restored configuration.
                instanceField.SetValue(null, saved);
                TocService.Instance.Reset();
            }
        }
    }
}
