/*
 * Tests Localizer text lookup against language files written for the test run. Each test gets a
 * fresh random tag, writes a resx holding Test.Known for it, and switches Localizer.Lang to it.
 * Dispose restores the previous language and deletes the file. Lookups fall back to the default
 * text when the key or the whole file is missing. The tests also cover the zh-CN based LS_ANSI and
 * the LS function exposed to Lua scripts.
 */
using System;
using System.IO;
using System.Resources;
using Bravevia.Phoenix.Localization;
using Xunit;

namespace Bravevia.Phoenix.Localization.Tests
{
    /// <summary>
    /// Writes language files where the Localizer reads them (Resources/StringResources.&lt;tag&gt;.resx
    /// under the program folder), under tags no real file uses.
    /// </summary>
    public class LocalizerTests : IDisposable
    {
        readonly string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources");
        /// <summary>
        /// The x- prefix and 8 random hex digits give a tag that no shipped language file uses.
        /// </summary>
        readonly string tag = "x-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        readonly string lang;

        public LocalizerTests()
        {
            // The language is process-wide, so the previous value is kept here to be restored in
            // Dispose.
            lang = Localizer.Lang;
            Directory.CreateDirectory(folder);
            using (var writer = new ResXResourceWriter(FileOf(tag)))
            {
                writer.AddResource("Test.Known", "Known text");
                writer.Generate();
            }
        }

        string FileOf(string language)
        {
            return Path.Combine(folder, "StringResources." + language + ".resx");
        }

        public void Dispose()
        {
            Localizer.Lang = lang;
            File.Delete(FileOf(tag));
        }

        [Fact]
        public void LsReturnsTheLanguageFilesTextForAKnownKey()
        {
            Localizer.Lang = tag;

            Assert.Equal("Known text", Localizer.LS("Test.Known", "默认"));
        }

        [Fact]
        public void LsFallsBackToTheDefaultForAnUnknownKeyOrAMissingFile()
        {
            Localizer.Lang = tag;
            // The file exists but lacks the key, so the default is returned.
            Assert.Equal("默认", Localizer.LS("Test.Unknown", "默认"));

            // A second fresh tag has no file at all, and even a known key then falls back.
            Localizer.Lang = "x-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.Equal("默认", Localizer.LS("Test.Known", "默认"));
        }

        [Fact]
        public void LsAnsiReadsTheCodesOwnLanguageWhateverTheCurrentOne()
        {
            // A zh-CN file is written only for this test and deleted in the finally block. LS_ANSI
            // must read it while Lang points elsewhere.
            string zh = FileOf("zh-CN");
            using (var writer = new ResXResourceWriter(zh))
            {
                writer.AddResource("Test.Known", "中文");
                writer.Generate();
            }
            try
            {
                Localizer.Lang = tag;

                Assert.Equal("中文", Localizer.LS_ANSI("Test.Known", "默认"));
                Assert.Equal("Known text", Localizer.LS("Test.Known", "默认"));
            }
            finally
            {
                File.Delete(zh);
            }
        }

        [Fact]
        public void SetLuaLibraryLetsScriptsCallLs()
        {
            Localizer.Lang = tag;
            using (var lua = new NLua.Lua())
            {
                Localizer.SetLuaLibrary(lua);

                // DoString returns the script's results as an array, and the first is LS's return
                // value.
                Assert.Equal("Known text", lua.DoString("return LS('Test.Known', 'x')")[0]);
                Assert.Equal("x", lua.DoString("return LS('Test.Unknown', 'x')")[0]);
            }
        }
    }
}
