/*
 * Checks the localizer add-in's import against the program's runtime string lookup. Each test
 * writes a local and an origin .resx, loads and matches both corpora through the shared
 * LocalizerManager singleton, and then applies a merge or override strategy. The first test saves
 * the result and reads it back through the program's Localizer. The second inspects the in-memory
 * local corpus. Both tests write into the singleton's ResourceFolder and delete the files they
 * create.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Resources;
using Localizer.Model;
using Xunit;
using LS = Bravevia.Phoenix.Localization.Localizer;

namespace NcConfig.AddIns.Tests
{
    /// <summary>
    /// The collection attribute groups these tests with the other add-in tests that share the same
    /// singletons and add-in tree, so xUnit does not run them in parallel with each other.
    /// </summary>
    [Collection("AddInTree")]
    public class LocalizerTests
    {
        /// <summary>
        /// Each tuple becomes one string resource. Disposing the writer at the end of the using
        /// block generates the file, so the file is complete when WriteResx returns.
        /// </summary>
        static void WriteResx(string file, params (string Key, string Value)[] entries)
        {
            using (var writer = new ResXResourceWriter(file))
            {
                foreach (var e in entries)
                    writer.AddResource(e.Key, e.Value);
            }
        }

        /// <summary>
        /// Returns a new worker each time the property is read, with progress reporting enabled,
        /// for the load methods that take one.
        /// </summary>
        static BackgroundWorker Worker => new BackgroundWorker { WorkerReportsProgress = true };

        /// <summary>Loads the program's language files and an origin folder's, and matches them (the import's first step).</summary>
        static LocalizerManager LoadAndMatch(string originDir)
        {
            var manager = LocalizerManager.Instance;
            manager.LoadLocalCorpus(Worker);
            // SearchResourceFile finds the language files inside the origin folder. The match then
            // compares them with the local corpus loaded just before and leaves the outcome in
            // manager.Report, which the tests read.
            manager.LoadOriginCorpus(manager.SearchResourceFile(originDir), Worker);
            manager.MatchLocalCorpusWithOriginCorpus(manager.OriginCorpus);
            return manager;
        }

        [Fact]
        public void ImportedKeyIsSavedToTheLanguageFileThatLSReads()
        {
            var manager = LocalizerManager.Instance;
            Directory.CreateDirectory(manager.ResourceFolder);
            var local = Path.Combine(manager.ResourceFolder, "StringResources.fr.resx");
            // A unique temp folder per run keeps origin files of earlier runs from being picked
            // up.
            var origin = Path.Combine(Path.GetTempPath(), "LocalizerOrigin_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(origin);
            try
            {
                WriteResx(local, ("Greeting", "Bonjour"));
                // The origin has one key the local file lacks (Farewell), so the match must report
                // something to handle.
                WriteResx(Path.Combine(origin, "StringResources.fr.resx"), ("Greeting", "Bonjour"), ("Farewell", "Au revoir"));

                LoadAndMatch(origin);
                Assert.True(manager.Report.NeedHandle);
                manager.HandleReport(manager.OriginCorpus, HandleStrategy.Override);
                manager.SaveLocalCorpus();

                // The program's Localizer reads the saved file: the new key and the old one.
                LS.Lang = "fr";
                // Both keys must come back after the save: Farewell from the import and Greeting
                // from the original file.
                Assert.Equal("Au revoir", LS.LS("Farewell", "default"));
                Assert.Equal("Bonjour", LS.LS("Greeting", "default"));
            }
            finally
            {
                // Lang is cleared so the French selection does not carry over into other tests.
                LS.Lang = null;
                File.Delete(local);
                Directory.Delete(origin, true);
            }
        }

        [Fact]
        public void MergeFillsEmptyTextsOnlyAndOverrideReplacesThem()
        {
            var manager = LocalizerManager.Instance;
            Directory.CreateDirectory(manager.ResourceFolder);
            var local = Path.Combine(manager.ResourceFolder, "StringResources.de.resx");
            var origin = Path.Combine(Path.GetTempPath(), "LocalizerOrigin_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(origin);
            try
            {
                // Empty has an empty local text, the case that Merge fills in.
                WriteResx(local, ("Greeting", "Hallo"), ("Empty", ""));
                WriteResx(Path.Combine(origin, "StringResources.de.resx"), ("Greeting", "Servus"), ("Empty", "Leer"), ("New", "Neu"));

                LoadAndMatch(origin);
                manager.HandleReport(manager.OriginCorpus, HandleStrategy.Merge);
                var merged = manager.LocalCorpus.ResourceCollections["de"].Resources;
                // Merge keeps the local Hallo over the origin's Servus, fills Empty with Leer, and
                // adds no New key.
                Assert.Equal(("Hallo", "Leer"), (merged["Greeting"], merged["Empty"]));
                Assert.False(merged.ContainsKey("New"));

                // The merge was never saved, so loading again starts Override from the local
                // file's own texts.
                LoadAndMatch(origin);
                manager.HandleReport(manager.OriginCorpus, HandleStrategy.Override);
                var overridden = manager.LocalCorpus.ResourceCollections["de"].Resources;
                // Override replaces Hallo with Servus and adds the New key that Merge skipped.
                Assert.Equal(("Servus", "Neu"), (overridden["Greeting"], overridden["New"]));
            }
            finally
            {
                // Only the local file is removed; ResourceFolder itself stays for other tests.
                File.Delete(local);
                Directory.Delete(origin, true);
            }
        }
    }
}
