/*
 * Runs the diagnosis packing against the Software folder beside the test binaries and takes the
 * output bundle apart: it starts with Installation.exe, holds an XML configuration between two
 * five-byte markers, and ends with a zip archive after a third marker. PackageInfo and
 * DiagnosisPackViewModel are singletons, so each test assigns SourcePath itself, and each
 * assignment revalidates the source. The second test checks the errors for a missing and for an
 * unusable PackUp.cfg.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Package.Tests
{
    public class DiagnosisPackTests
    {
        static readonly string Software = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Software");

        /// <summary>
        /// Tries every start position against the whole marker and returns the first match, or -1
        /// when there is none.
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
        public void PackStepsCollectTheSoftwareIntoOneInstallation()
        {
            var viewModel = DiagnosisPackViewModel.Instance;
            var info = PackageInfo.Instance;
            // A GUID-named target keeps runs apart, and the finally block deletes it.
            var target = Path.Combine(Path.GetTempPath(), "DiagnosisPackTests-" + Guid.NewGuid().ToString("N"));
            try
            {
                info.SourcePath = Software;
                // SourceError is the failure message, so a bad Software folder shows its reason.
                Assert.True(info.IsSourceValid, info.SourceError);
                info.TargetPath = target;
                // The phenomenon is set here so it can be found again in Info/User.info.
                UserInfo.Instance.BugPhenomenon = "axis stops";
                Assert.True(viewModel.CanExecute(out var message), message);
                viewModel.Reset();

                // As the packing page does: the steps run on the view model's worker.
                var done = new ManualResetEventSlim();
                RunWorkerCompletedEventArgs result = null;
                // Execute returns at once; the completion callback sets the event, and the wait
                // gives up after a minute, failing the test before result is read.
                viewModel.Execute((s, e) => { result = e; done.Set(); });
                Assert.True(done.Wait(TimeSpan.FromMinutes(1)));
                Assert.Null(result.Error);
                Assert.All(viewModel.PackEntities, step => Assert.Equal(PackStatus.Completed, step.Status));
                Assert.Equal(100, viewModel.ProgressValue);

                var bundle = File.ReadAllBytes(Path.Combine(target, info.PackageName + ".exe"));
                Assert.StartsWith("Diagnosis-SetupSample-1.0_Beta-", info.PackageName);
                var installer = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Installation.exe"));
                // The bundle must begin with an exact copy of Installation.exe.
                Assert.Equal(installer, bundle.Take(installer.Length));

                // Adding 5 skips the opening marker; the closing marker's position ends the text.
                var cfgStart = IndexOf(bundle, new byte[] { 27, 99, 102, 103, 64 }) + 5;
                var cfgEnd = IndexOf(bundle, new byte[] { 64, 99, 102, 103, 27 });
                // A leading byte order mark, decoded as U+FEFF, is trimmed so XElement.Parse
                // accepts the text.
                var config = XElement.Parse(Encoding.UTF8.GetString(bundle, cfgStart, cfgEnd - cfgStart).Trim('\uFEFF'));
                Assert.Equal("Sample.exe", config.Element("ExeName").Value);
                Assert.Equal("Bravevia", config.Element("Vendor").Value);
                Assert.Equal("../ActiveConfig/", config.Element("ActiveConfigDir").Value);
                Assert.False(string.IsNullOrEmpty(config.Element("OSFullName").Value));

                // The archive runs from after this marker to the end of the bundle.
                var zipStart = IndexOf(bundle, new byte[] { 27, 99, 97, 98, 64 }) + 5;
                using (var zip = new ZipFile(new MemoryStream(bundle, zipStart, bundle.Length - zipStart)))
                {
                    // Backslashes become slashes so the names match whichever separator the packer
                    // wrote.
                    var names = zip.Cast<ZipEntry>().Where(e => e.IsFile).Select(e => e.Name.Replace('\\', '/')).ToList();
                    Assert.Contains("MelroRix/Bin/Sample.exe", names);
                    Assert.Contains("MelroRix/Logs/run.log", names);
                    Assert.Contains("Info/Config/ActiveConfig/Config.cfg", names);
                    using (var reader = new StreamReader(zip.GetInputStream(zip.GetEntry("Info/User.info"))))
                    {
                        Assert.Equal("axis stops", XElement.Load(reader).Element("BugPhenomenon").Value);
                    }
                }
            }
            finally
            {
                if (Directory.Exists(target)) Directory.Delete(target, true);
            }
        }

        [Fact]
        public void SoftwareWithoutUsablePackUpConfigIsRejected()
        {
            // Only the PackUp directory is created, so the first validation finds no PackUp.cfg
            // file.
            var source = Path.Combine(Path.GetTempPath(), "DiagnosisPackTests-" + Guid.NewGuid().ToString("N"));
            var cfg = Path.Combine(source, "Bin", "PackUp", "PackUp.cfg");
            Directory.CreateDirectory(Path.GetDirectoryName(cfg));
            try
            {
                var info = PackageInfo.Instance;
                info.SourcePath = source;
                Assert.False(info.IsSourceValid);
                // Messages come from ResourceService, so the checks match whatever language it
                // returns.
                Assert.Contains(ResourceService.GetString("NcConfig.Package.PackupConfigurationFileNotExist"), info.SourceError);
                Assert.False(DiagnosisPackViewModel.Instance.CanExecute(out var message));
                // CanExecute reports SourceError unchanged.
                Assert.Equal(info.SourceError, message);

                // The RSA key resource that decrypts a Vendor is not shipped, so such a PackUp.cfg fails.
                File.Copy(Path.Combine(Software, "Bin", "PackUp", "PackUp.cfg"), cfg);
                var doc = XElement.Load(cfg);
                doc.Add(new XElement("Vendor", Convert.ToBase64String(new byte[128])));
                doc.Save(cfg);
                // Assigning SourcePath again validates the edited file.
                info.SourcePath = source;
                Assert.False(info.IsSourceValid);
                Assert.Contains(ResourceService.GetString("NcConfig.Package.ConfigFileInitializeError"), info.SourceError);
                // The new SourceError replaces the earlier one instead of adding to it.
                Assert.DoesNotContain(ResourceService.GetString("NcConfig.Package.PackupConfigurationFileNotExist"), info.SourceError);
            }
            finally
            {
                Directory.Delete(source, true);
            }
        }
    }
}
