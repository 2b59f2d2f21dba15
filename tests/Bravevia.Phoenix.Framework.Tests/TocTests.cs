/*
 * Tests TOC loading and Setting against a fresh temp tree. The constructor makes boot, default,
 * oem and active directories, points a TestEnv at them and registers it as the IRunTimeEnv of the
 * static ServiceProducer. Dispose clears that provider and deletes the tree. Each TOC test writes
 * toc.xml and its files, then defines the Lua Tocs table with each toc's dir. It then calls Create
 * before Load on a TocsSite built over that Lua.
 */
using System;
using System.IO;
using System.Linq;
using Bravevia.Phoenix.Extensions.Service;
using Bravevia.Phoenix.Framework;
using LuaNet;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Bravevia.Phoenix.Framework.Tests
{
    internal class TestEnv : IRunTimeEnv
    {
        public string BootDir { get; set; }
        public string DefaultConfigDir { get; set; }
        public string OEMConfigDir { get; set; }
        public string ActiveConfigDir { get; set; }
        public string AddInsDir { get; set; }
        public string TocsDir { get; set; }
        public string UIDir { get; set; }
        public string MachineDir { get; set; }
        public string DAC { get; set; }
    }

    public class TocTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own root.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "fwtoc-" + Guid.NewGuid().ToString("N"));
        private readonly TestEnv env = new TestEnv();

        public TocTests()
        {
            foreach (var d in new[] { "boot", "default", "oem", "active" })
                Directory.CreateDirectory(Path.Combine(root, d));
            env.BootDir = Path.Combine(root, "boot");
            env.DefaultConfigDir = Path.Combine(root, "default");
            env.OEMConfigDir = Path.Combine(root, "oem");
            env.ActiveConfigDir = Path.Combine(root, "active");
            // This replaces a shared static provider. Dispose sets it back to null so that no test
            // sees another test's env.
            ServiceProducer.Instance.Service = new ServiceCollection().AddSingleton<IRunTimeEnv>(env).BuildServiceProvider();
        }

        public void Dispose()
        {
            ServiceProducer.Instance.Service = null;
            Directory.Delete(root, true);
        }

        /// <summary>
        /// Creates parent directories as needed and returns the full path, which the asserts
        /// compare with resource lists.
        /// </summary>
        private string Write(string relative, string text)
        {
            var path = Path.Combine(root, relative);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void TocsSiteReadsTheFileSetsOfEachToc()
        {
            // Declares two typed directory sets, a script set, an ncprog set whose directory is
            // never created, and an untyped set.
            Write("tocs/main/toc.xml", "<toc><fileSet type='hmi' path='hmi'/><fileSet type='plc' path='plc'/>"
                + "<fileSet type='script' script='boot.lua'/><fileSet type='ncprog' path='absent'/><fileSet path='untyped'/></toc>");
            var a = Write("tocs/main/hmi/a.lua", "");
            var b = Write("tocs/main/hmi/sub/b.lua", "");
            // This file must stay out of the hmi resources, while a.lua and sub/b.lua are taken.
            Write("tocs/main/hmi/readme.txt", "");
            var p = Write("tocs/main/plc/p.plc", "");
            Write("tocs/main/boot.lua", "bootRan = true");
            var extra = Write("tocs/extra/hmi/c.lua", "");
            Write("tocs/extra/toc.xml", "<toc><fileSet type='hmi' path='hmi'/></toc>");

            using (var lua = new NLua())
            {
                // The site records ncprog_type in this Setting, as the last assert checks.
                lua.RuntimeEnv = new Setting();
                // Doubled braces are literal braces for string.Format. The Lua long brackets [[ ]]
                // keep backslashes in the paths from being read as escapes.
                lua.DoString(string.Format("Tocs = {{ main = {{ dir = [[{0}]] }}, extra = {{ dir = [[{1}]] }} }}",
                    Path.Combine(root, "tocs/main"), Path.Combine(root, "tocs/extra")));
                var site = new TocsSite(lua);

                site.Create();
                site.Load();

                // The names are sorted before comparing, so only the set of names is checked.
                Assert.Equal(new[] { "extra", "main" }, site.GetTocsName().OrderBy(n => n));
                // hmi across both tocs gives main's two files, subdirectory included, plus extra's
                // one. site["main"] on its own counts two.
                Assert.Equal(new[] { a, b, extra }.OrderBy(f => f), site.GetResources("hmi").OrderBy(f => f));
                Assert.Equal(2, site["main"].GetResourcesCount("hmi"));
                Assert.Equal(new[] { p }, site.GetResources("plc"));
                // A fileSet whose directory is missing yields an empty list, not an error.
                Assert.Empty(site.GetResources("ncprog"));
                // The script fileSet ran boot.lua in this same Lua state.
                Assert.Equal(true, lua["bootRan"]);
                Assert.NotNull(((Setting)lua.RuntimeEnv)["ncprog_type"]);
            }
        }

        [Fact]
        public void ManifestAddsItsListedFilesToTheFileSet()
        {
            var a = Write("tocs/main/hmi/a.lua", "");
            var res = Write("tocs/shared/res.xml", "<res/>");
            // The manifest lists one file and the directory that holds it.
            Write("tocs/main/hmi/files.xml", "<manifest><path>" + res + "</path><path>" + Path.Combine(root, "tocs/shared") + "</path></manifest>");
            Write("tocs/main/toc.xml", "<toc><fileSet type='hmi' path='hmi' manifest='files.xml'/></toc>");
            using (var lua = new NLua())
            {
                lua.RuntimeEnv = new Setting();
                lua.DoString(string.Format("Tocs = {{ main = {{ dir = [[{0}]] }} }}", Path.Combine(root, "tocs/main")));
                var site = new TocsSite(lua);
                site.Create();
                site.Load();

                // The expected order is the hmi directory's own file, then res once. files.xml
                // itself is not listed.
                Assert.Equal(new[] { a, res }, site.GetResources("hmi"));
            }
        }

        [Fact]
        public void TocWithoutTocXmlFailsToLoad()
        {
            Directory.CreateDirectory(Path.Combine(root, "tocs/empty"));
            using (var lua = new NLua())
            {
                lua.RuntimeEnv = new Setting();
                lua.DoString(string.Format("Tocs = {{ empty = {{ dir = [[{0}]] }} }}", Path.Combine(root, "tocs/empty")));
                var site = new TocsSite(lua);
                site.Create();

                // Create passes for a toc with no toc.xml, but Load throws
                // IndexOutOfRangeException.
                Assert.Throws<IndexOutOfRangeException>(() => site.Load());
            }
        }

        [Fact]
        public void SettingTakesSettingLuaOfEachDirectoryLaterOnesWinning()
        {
            // Boot sets period, name and a nested selfTest table, and active overrides only name.
            Write("boot/Setting.lua", "__Setting.period = 10 __Setting.name = 'boot' __Setting.selfTest = { reportPath = 'r.xml' }");
            Write("active/Setting.lua", "__Setting.name = 'active'");
            Write("active/Config.cfg", "<Config><Name>Lathe</Name></Config>");

            var setting = new Setting();

            Assert.Equal(10, setting.GetInt("period"));
            // name comes from active while period still comes from boot, so later directories win
            // key by key.
            Assert.Equal("active", setting.GetString("name"));
            // A colon steps into a nested table.
            Assert.Equal("r.xml", setting.GetString("selfTest:reportPath"));
            // ConfigName is the Name element of active/Config.cfg.
            Assert.Equal("Lathe", setting.ConfigName);
            Assert.Equal(env.ActiveConfigDir, setting.ActiveConfigDir);
            Assert.True(Directory.Exists(setting.DAC));
            Assert.Null(setting["missing"]);
        }
    }
}
