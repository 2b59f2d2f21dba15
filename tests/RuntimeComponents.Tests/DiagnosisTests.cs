using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Diagnosis.Model;
using Xunit;

namespace RuntimeComponents.Tests
{
    public class DiagnosisTests
    {
        [Fact]
        public void LuaSnapshotsShowWhatWasCreatedBetweenThem()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dg" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (var lua = new LuaNet.NLua())
            using (var script = new StreamReader(typeof(LuaDiagnosisModel).Assembly.GetManifestResourceStream("Diagnosis.Resources.MemoryReferenceInfo.lua")))
            {
                lua.DoString(script.ReadToEnd(), "MemoryReferenceInfo.lua");
                var model = new LuaDiagnosisModel(lua);
                lua.DoString("Kept = { a = {}, b = {} }");
                model.DumpMemorySnapshot(dir, "before", -1, null, null);
                string before = Directory.GetFiles(dir).Single();
                lua.DoString("Kept.c = { d = function() end } Kept.b = nil");
                model.DumpMemorySnapshot(dir, "after", -1, null, null);
                string after = Directory.GetFiles(dir).Single(f => f != before);
                model.DumpMemorySnapshotComparedFile(dir, "Compared", -1, before, after);
                string compared = Directory.GetFiles(dir, "*Compared*").Single();

                Assert.Contains(File.ReadAllLines(before), l => l.EndsWith("\t_G.Kept.b") || l.EndsWith(".Kept.b"));
                var added = File.ReadAllLines(compared).Select(l => l.Split('\t')[2]).ToList();
                Assert.Contains(added, p => p.EndsWith(".Kept.c"));
                Assert.Contains(added, p => p.EndsWith(".Kept.c.d"));
                Assert.DoesNotContain(added, p => p.EndsWith(".Kept.a") || p.EndsWith(".Kept.b"));
            }
            Directory.Delete(dir, true);
        }
    }
}
