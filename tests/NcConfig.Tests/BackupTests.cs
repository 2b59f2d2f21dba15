/*
 * Writes a parameter file into the active configuration, runs BackupViewModel into a temp folder,
 * and opens the resulting .userpkg as a zip. The zip must hold the file under Config/ActiveConfig,
 * and a Config.cfg whose ConfigDir element names the active folder.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using NcConfig.ViewModel;
using Xunit;

namespace NcConfig.Tests
{
    [Collection("AddInTree")]
    public class BackupTests
    {
        [Fact]
        public void BackupPacksTheActiveConfigurationForTheRestore()
        {
            var active = Phoenix.Instance.ActiveConfigDir;
            Directory.CreateDirectory(Path.Combine(active, "Pmts"));
            File.WriteAllText(Path.Combine(active, "Pmts", "Axis.pmtz"), "Axis = { Speed = 10 }");
            var target = Path.Combine(Path.GetTempPath(), "NcConfigBackup_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(target);
            try
            {
                // The view model generates FileName; the test only checks its extension.
                var backup = new BackupViewModel { SavePath = target };
                Assert.EndsWith(".userpkg", backup.FileName);
                Assert.True(backup.Run());

                using (var zip = ZipFile.OpenRead(Path.Combine(target, backup.FileName)))
                {
                    // The layout RecoveryViewModel extracts: Config.cfg beside Config/ActiveConfig/<data>.
                    Assert.Contains(zip.Entries, e => e.FullName.Replace('\\', '/') == "Config/ActiveConfig/Pmts/Axis.pmtz");
                    // Config.cfg is matched by its exact name at the zip root. The data entry's
                    // separators are normalised above because they may be backslashes.
                    using (var s = zip.Entries.Single(e => e.FullName == "Config.cfg").Open())
                        Assert.Equal(active, (string)XElement.Load(s).Element("ConfigDir"));
                }
            }
            finally
            {
                Directory.Delete(target, true);
            }
        }
    }
}
