/*
 * Drives the diagnosis components against the test host's runtime. The tests cover the static
 * address scan (CNC.GetErrorKeys), the file risk scan (FileEncodingCheck), the specification scan
 * (SpecificationCheck), the timer and invalid-path pages, and Lua memory snapshots. The file scans
 * read their input from a toc that Toc registers in the host's main Lua state, pointing at a new
 * temp folder. The host, the settings, G and InvalidTracker are shared by every test, so each test
 * sets the state it needs before scanning. Every test removes the folders it creates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Bravevia.Phoenix.Framework;
using Diagnosis;
using Diagnosis.Model;
using Xunit;

namespace RuntimeComponents.Tests
{
    public class DiagnosisTests
    {
        /// <summary>
        /// Registered under G so that addresses like Phoenix.G.DiagWatched.Name resolve to its
        /// members; Name holds a value and Empty stays null.
        /// </summary>
        public class Watched
        {
            public string Name { get; set; } = "spindle";
            public string Empty { get; set; }
        }

        /// <summary>A toc "Diag" in a new folder listing the given files (written beside it), as Tocs.lua registers tocs.</summary>
        private static string Toc(params (string Name, byte[] Content)[] files)
        {
            // Writes an empty Diag.toc and the given files into a fresh folder, and returns that
            // folder so the caller can delete it.
            TestHost.Start();
            string dir = Path.Combine(Path.GetTempPath(), "dt" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "Diag.toc"), "");
            foreach (var file in files)
                File.WriteAllBytes(Path.Combine(dir, file.Name), file.Content);
            // The long-bracket string keeps backslashes in the path literal, and Manifest lists
            // the file names in the order given.
            Runtime.Instance.MainLua.DoString("Tocs = { __TocFiles = { { 'Diag', [[" + dir + "]] } }, Diag = { Manifest = { '" +
                string.Join("', '", files.Select(f => f.Name)) + "' } } }");
            return dir;
        }

        [Fact]
        public void TheStaticScanReportsAddressesThatDoNotResolveOrHoldNothing()
        {
            TestHost.Start();
            G.AddObject("DiagWatched", new Watched());

            // Five cases: a resolving non-null member, a null member, a member that does not
            // exist, an empty string and a '#' address.
            var errors = CNC.GetErrorKeys(new List<string> { "Phoenix.G.DiagWatched.Name", "Phoenix.G.DiagWatched.Empty", "Phoenix.G.DiagWatched.Nothing", "", "#DiagWatched.Name" });

            Assert.Equal(2, errors.Count);
            // The null member is reported as "null" with a trailing space and carriage return.
            Assert.Equal("Phoenix.G.DiagWatched.Empty : null \r", errors[0]);
            Assert.StartsWith("Phoenix.G.DiagWatched.Nothing : ", errors[1]);
            // An empty list gives null, not an empty list.
            Assert.Null(CNC.GetErrorKeys(new List<string>()));
        }

        [Fact]
        public void TheFileRiskScanFindsModFilesWithoutUtf8MarkAndDacLibrariesOlderThanTheirSources()
        {
            // Of these two mod files, only ansi.mod is expected in the report.
            string dir = Toc(("ansi.mod", Encoding.ASCII.GetBytes("a = 1")), ("utf16.mod", new byte[] { 0xFF, 0xFE, (byte)'a', 0 }));
            Runtime.Instance.Setting["IOFilePath"] = Path.Combine(dir, "IODefine.cfg");
            string dac = Runtime.Instance.Setting.DAC;
            Directory.CreateDirectory(dac);
            string mods = Path.Combine(dac, "Mods.dll");
            File.WriteAllText(mods, "");
            // Dated a day back, the library is older than the mod files just written, so it is
            // reported as well.
            File.SetLastWriteTime(mods, DateTime.Now.AddDays(-1));
            var scan = new FileEncodingCheck();

            scan.Scan();

            // Each reported item carries the file name in its Desc attribute.
            var items = scan.GetDetail().Descendants("Item").Select(i => (string)i.Attribute("Desc")).ToList();
            Assert.Equal(new[] { "ansi.mod", "Mods.dll" }, items);
            // The result text carries the count of reported items, 2 here.
            Assert.Equal("检测到 2 个待处理项", scan.GetResult());
            Assert.Equal(100, scan.Progress());
            File.Delete(mods);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void TheFileRiskScanEndsWhenAModFileIsEmpty()
        {
            string dir = Toc(("empty.mod", new byte[0]));
            Runtime.Instance.Setting["IOFilePath"] = Path.Combine(dir, "IODefine.cfg");
            var scan = new FileEncodingCheck();
            try
            {
                // The folder is deleted in finally, so it is removed even if the scan throws.
                scan.Scan();
            }
            finally
            {
                Directory.Delete(dir, true);
            }

            // The scan still reports full progress after meeting the empty file.
            Assert.Equal(100, scan.Progress());
        }

        [Fact]
        public void TheSpecificationScanFindsCallsOfLocalFunctionsInTocPrograms()
        {
            // The local (not to be called) functions are the ones the preview engine's scripts mark "-- @local $name$".
            string pe = AppDomain.CurrentDomain.BaseDirectory + "PE";
            // Records whether this test created the PE folder, so only then is the folder removed
            // afterwards.
            bool made = !Directory.Exists(pe);
            Directory.CreateDirectory(pe);
            string marks = Path.Combine(pe, "DiagLocal.lua");
            // Marks MoveSafe as a local function for the scan.
            File.WriteAllText(marks, "-- @local $MoveSafe$\n");
            // The program mixes a plain call, a name with a letter before it, a comment and a call
            // with a space before its bracket; only two of these are expected to be reported.
            string dir = Toc(("a.ncprog", Encoding.UTF8.GetBytes("MoveSafe(1)\nmyMoveSafe(2)\n-- MoveSafe\nx = 3 MoveSafe (4)\n")));
            var scan = new SpecificationCheck();
            try
            {
                scan.Scan();
            }
            finally
            {
                File.Delete(marks);
                if (made) Directory.Delete(pe);
                Directory.Delete(dir, true);
            }

            // A call needs its bracket right after the name and no letter before it; a name closing a line counts as it is.
            Assert.Equal(new[] { "1)", "3)" }, scan.GetDetail().Descendants("Item").Select(i => ((string)i.Attribute("Detail")).Split(':').Last()));
            Assert.Equal("检测到 2 个待处理项", scan.GetResult());
        }

        [Fact]
        public void TheTimerPageKeepsALinePerTickThatRanOverItsThreshold()
        {
            // With a 5 ms period and a 10 ms sleep in each tick, ticks overrun; the loop waits up
            // to 5 s for the first overflow.
            using (var timer = new MultimediaTimer { Period = 5 })
            {
                timer.Tick += (s, e) => System.Threading.Thread.Sleep(10);
                var page = new TimerViewModel(timer) { ElapsedThreshold = 5 };
                timer.Start();
                var clock = System.Diagnostics.Stopwatch.StartNew();
                while (timer.OverflowCount == 0 && clock.ElapsedMilliseconds < 5000)
                    System.Threading.Thread.Sleep(10);
                timer.Stop();
                // Gives a tick still running after Stop time to finish before the page reads the
                // timer.
                System.Threading.Thread.Sleep(100);

                page.UpdateTimerInfo();
                // A second update must not add the same overflow line again.
                page.UpdateTimerInfo();
                Assert.Single(page.OverflowContent.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
                Assert.Contains("#" + timer.OverflowCount + " elapsed", page.OverflowContent);
                Assert.True(page.ElapsedTime >= 5);
            }
        }

        [Fact]
        public void TheInvalidPathPageCountsWritesToAddressesThatDoNotExist()
        {
            TestHost.Start();
            var page = new InvalidPathViewModel();
            // Tracking is switched on before the write to an address that does not exist.
            page.SetSwitch(1);
            Phoenix.TrySetObject("#DiagNoSuchObject.Value", 1);

            page.RefreshData();
            Assert.Contains(page.InvalidDatas, d => d.Path.Contains("DiagNoSuchObject.Value") && d.Count == 1);

            page.Threshold = "7";
            // Text that is not a number is ignored, leaving the threshold at 7.
            page.Threshold = "many";
            Assert.Equal(7UL, InvalidTracker.Threshlod);
            // The threshold is a static on InvalidTracker, so it is left at 1000 for the tests
            // that follow.
            page.Threshold = "1000";
        }

        [Fact]
        public void LuaSnapshotsShowWhatWasCreatedBetweenThem()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dg" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (var lua = new LuaNet.NLua())
            using (var script = new StreamReader(typeof(LuaDiagnosisModel).Assembly.GetManifestResourceStream("Diagnosis.Resources.MemoryReferenceInfo.lua")))
            {
                // Loads the snapshot script from the Diagnosis assembly's embedded resource under
                // its file name.
                lua.DoString(script.ReadToEnd(), "MemoryReferenceInfo.lua");
                var model = new LuaDiagnosisModel(lua);
                lua.DoString("Kept = { a = {}, b = {} }");
                model.DumpMemorySnapshot(dir, "before", -1, null, null);
                string before = Directory.GetFiles(dir).Single();
                lua.DoString("Kept.c = { d = function() end } Kept.b = nil");
                model.DumpMemorySnapshot(dir, "after", -1, null, null);
                // The second snapshot is the only file besides the first.
                string after = Directory.GetFiles(dir).Single(f => f != before);
                model.DumpMemorySnapshotComparedFile(dir, "Compared", -1, before, after);
                string compared = Directory.GetFiles(dir, "*Compared*").Single();

                Assert.Contains(File.ReadAllLines(before), l => l.EndsWith("\t_G.Kept.b") || l.EndsWith(".Kept.b"));
                // Each line of the compared file is tab-separated, and the third field holds the
                // path of an object created between the snapshots.
                var added = File.ReadAllLines(compared).Select(l => l.Split('\t')[2]).ToList();
                Assert.Contains(added, p => p.EndsWith(".Kept.c"));
                Assert.Contains(added, p => p.EndsWith(".Kept.c.d"));
                // Kept.a existed in both snapshots and Kept.b was removed, so neither counts as
                // created.
                Assert.DoesNotContain(added, p => p.EndsWith(".Kept.a") || p.EndsWith(".Kept.b"));
            }
            Directory.Delete(dir, true);
        }
    }
}
