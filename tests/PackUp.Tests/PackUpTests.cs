/*
 * Exercises PackConfig end to end. Load builds a configuration from a given config file plus the
 * Default.cfg and CustomizePages.cfg of the PackUp folder beside the test binaries, and BuildBag
 * writes a bundle. The bundle test splits that output at its byte markers into the setup program,
 * an embedded XML configuration and a zip, and checks each part. The two failure tests derive a
 * variant of PackUp.cfg through WriteConfig and expect Load to throw the formatted
 * Msg_ConfigInitError. The bundle test changes the process-wide current directory and writes into
 * the sample tree, so it restores and deletes those in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace PackUp.Tests
{
    public class PackUpTests
    {
        static readonly string WorkPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PackUp");
        static readonly string SampleBin = Path.Combine(WorkPath, "Sample", "Bin");

        /// <summary>
        /// As MainWindow does for "-c config": the config beside it, then Default.cfg and
        /// CustomizePages.cfg of the PackUp folder.
        /// </summary>
        static PackConfig Load(string configFile)
        {
            var config = new PackConfig();
            // The second argument is passed empty and the other two files always come from
            // WorkPath, so only configFile differs between tests.
            config.Initialize(configFile, "", Path.Combine(WorkPath, "Default.cfg"), Path.Combine(WorkPath, "CustomizePages.cfg"));
            return config;
        }

        /// <summary>
        /// Each call saves the changed copy under a fresh GUID-prefixed temp name, so tests never
        /// share or overwrite a file; the caller must delete it.
        /// </summary>
        static string WriteConfig(string name, Action<XElement> change)
        {
            var doc = XElement.Load(Path.Combine(WorkPath, "PackUp.cfg"));
            change(doc);
            var file = Path.Combine(Path.GetTempPath(), "PackUpTests-" + Guid.NewGuid().ToString("N") + "-" + name);
            doc.Save(file);
            return file;
        }

        /// <summary>
        /// Returns the first offset where marker occurs in data, or -1. The bound keeps i + k
        /// inside data, and a marker longer than data yields -1. For data {1,2,3,2,3} and marker
        /// {2,3}, the match is found at i = 1.
        /// </summary>
        static int IndexOf(byte[] data, byte[] marker)
        {
            for (var i = 0; i <= data.Length - marker.Length; i++)
            {
                if (!marker.Where((b, k) => data[i + k] != b).Any())
                {
                    return i;
                }
            }
            return -1;
        }

        [Fact]
        public void BuildsBundleWhoseZipHoldsTheFilteredFiles()
        {
            // A backup named with today's date is younger than DATEREGEX:7, so it is kept.
            var recent = Path.Combine(SampleBin, "Backup", DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".zip");
            // Removed in finally, as is the output folder.
            File.WriteAllText(recent, "recent backup");
            var bags = Path.Combine(Path.GetTempPath(), "PackUpTests-" + Guid.NewGuid().ToString("N"));
            // The current directory is process-wide, so it is restored in finally even if an
            // assertion fails.
            var cwd = Environment.CurrentDirectory;
            try
            {
                // The program packs the software it is started from: Bootstrapper dirs are relative to Bin.
                Environment.CurrentDirectory = SampleBin;
                var config = Load(Path.Combine(WorkPath, "PackUp.cfg"));
                config.CurrentProject.BackBagsPath = bags; // "-p"
                config.BuildBag();

                var bundle = File.ReadAllBytes(Path.Combine(bags, "SetupSample-1.0_Beta.exe"));
                // The bundle opens with the bytes of Setup.exe unchanged.
                Assert.Equal(File.ReadAllBytes(Path.Combine(WorkPath, "Setup.exe")), bundle.Take((int)new FileInfo(Path.Combine(WorkPath, "Setup.exe")).Length));

                // The XML configuration lies between a five-byte start marker and a five-byte end
                // marker, so its text starts five bytes after the start marker's offset.
                var cfgStart = IndexOf(bundle, new byte[] { 27, 99, 102, 103, 64 }) + 5;
                var cfgEnd = IndexOf(bundle, new byte[] { 64, 99, 102, 103, 27 });
                // A byte order mark decodes to U+FEFF and would make XElement.Parse fail, so it is
                // trimmed.
                var setup = XElement.Parse(Encoding.UTF8.GetString(bundle, cfgStart, cfgEnd - cfgStart).Trim('\uFEFF'));
                Assert.Equal("SetupSample", setup.Element("Name").Value);
                Assert.Equal("Sample.exe", setup.Element("ExeName").Value);
                Assert.Equal("Sample.exe;", setup.Element("BackgroundProcesses").Value);
                Assert.Equal("DefaultConfig", setup.Element("ConfigList").Element("Config").Attribute("DirectoryName").Value);
                Assert.Equal("M1", setup.Element("MachineList").Element("Machine").Attribute("MachineModel").Value);

                // The zip part ends with its comment length set to 5, so the end marker is its comment.
                var zipStart = IndexOf(bundle, new byte[] { 27, 99, 97, 98, 64 }) + 5;
                Assert.Equal(new byte[] { 64, 99, 97, 98, 27 }, bundle.Skip(bundle.Length - 5));
                // The stream is a slice from the zip start to the end of the bundle, so
                // SharpZipLib sees the zip part alone.
                using (var zip = new ZipFile(new MemoryStream(bundle, zipStart, bundle.Length - zipStart)))
                {
                    // Entry names are normalized to forward slashes and sorted, so the check does
                    // not depend on separators or on the order of entries.
                    var names = zip.Cast<ZipEntry>().Where(e => e.IsFile).Select(e => e.Name.Replace('\\', '/')).OrderBy(n => n).ToList();
                    Assert.Equal(new[]
                    {
                        "Assets/OEMConfigs/OEMConfig_0/Config.cfg",
                        "Bin/App.cfg",
                        "Bin/Backup/" + Path.GetFileName(recent),
                        "Bin/Bootstrapper.cfg",
                        "Bin/Resources/StringResources.en-US.resx",
                        "Bin/Sample.exe",
                        "DefaultConfig/Config.cfg",
                    }, names);
                }
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                File.Delete(recent);
                if (Directory.Exists(bags)) Directory.Delete(bags, true);
                // What FinishDelete removes with cmd.exe on Windows.
                var work = Path.Combine(Path.GetTempPath(), "Bravevia", "PackUp");
                if (Directory.Exists(work)) Directory.Delete(work, true);
            }
        }

        [Fact]
        public void ConfigNamingMissingFolderGivesConfigInitError()
        {
            // SourcePath is pointed at a folder that does not exist.
            var file = WriteConfig("missing.cfg", doc => doc.Element("SourcePath").Value = Path.Combine(Path.GetTempPath(), "PackUpTests-no-such-folder"));
            try
            {
                var ex = Assert.Throws<Exception>(() => Load(file));
                Assert.Equal(string.Format(Properties.Resources.Msg_ConfigInitError, file), ex.Message);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void VendorIsNotDecryptedWithoutTheKey()
        {
            // The RSA key resource is shipped empty, so a configured Vendor fails the load.
            var file = WriteConfig("vendor.cfg", doc => doc.Add(new XElement("Vendor", Convert.ToBase64String(new byte[128]))));
            try
            {
                var ex = Assert.Throws<Exception>(() => Load(file));
                Assert.Equal(string.Format(Properties.Resources.Msg_ConfigInitError, file), ex.Message);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
