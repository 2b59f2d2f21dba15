/*
 * Checks the NcConfig host's start-up wiring. The loaded manifests must yield commands, menu
 * descriptors, path strings and a single shared SD service, and the base directory and resource
 * strings must be set. Phoenix must read its folders from the boot configuration and expose them
 * through properties, the Lua settings and the indexer. The last test resets Phoenix's private
 * static instance through reflection to rebuild it against two PackUp files, then puts the saved
 * instance back for the other tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using NcTools.Interface.Service;
using Xunit;

namespace NcConfig.Tests
{
    [Collection("AddInTree")]
    public class NcConfigCoreTests
    {
        /// <summary>
        /// The test output folder is the boot folder that the expected paths are built from.
        /// </summary>
        static string BootDir => AppDomain.CurrentDomain.BaseDirectory;

        [Fact]
        public void ManifestsRegisterTheCommandsServicesAndBaseDirectory()
        {
            // A Class codon yields the command object of NcConfig.dll.
            var actions = AddInTree.BuildItems<ICommand>("/NcConfig/Workbench/Recovery/AfterAction", null);
            // The AfterAction path holds exactly one item, and it builds a ClearDacFilesCommand.
            Assert.IsType<ClearDacFilesCommand>(Assert.Single(actions));

            // A menu item's command is created with its codon, so it reads the add-in tree beside it.
            var menu = AddInTree.BuildItems<MenuItemDescriptor>("/NcConfig/MainMenu", this).Single(m => m.Codon.Id == "System");
            var item = menu.SubItems.Cast<MenuItemDescriptor>().Single(m => m.Codon.Id == "DiagnosisPackMenu");
            var command = Assert.IsType<PackageMenuCommand>(item.CreateCommand());
            // Assert.Same checks that the command holds the item's own codon object.
            Assert.Same(item.Codon, command.Codon);
            // Two PackagePath strings come back in manifest order: a bare file name, then a
            // relative path.
            Assert.Equal(new[] { "DiagnosisPack.exe", "../../Tools/DiagnosisPack/DiagnosisPack.exe" },
                AddInTree.BuildItems<string>("/NcConfig/MainMenu/System/DiagnosisPack", "PackagePath", false));

            // The internal SD service adapters are created from the manifest's Service codons.
            var tools = SD.GetService<INcToolsService>();
            Assert.Equal("NcConfig.ConfigHelper.Services.NcToolsService", tools.GetType().FullName);
            // A second lookup returns the same object, so the service is created only once.
            Assert.Same(tools, SD.GetService<INcToolsService>());

            // Trailing slashes are trimmed on both sides, so only the folder itself is compared.
            Assert.Equal(Path.GetFullPath(BootDir).TrimEnd('/'), ConfigManager.BaseDirectory.TrimEnd('/'));
            Assert.Equal("Cancel", ResourceService.GetString("NcConfig.Cancel"));
        }

        [Fact]
        public void PhoenixReadsTheFoldersOfBootstrapperCfg()
        {
            Phoenix phoenix = Phoenix.Instance;
            Assert.NotNull(phoenix);
            // The config folders end with a forward slash, while AddInsDir has none.
            Assert.Equal(Path.Combine(BootDir, "Config", "Default") + "/", phoenix.DefaultConfigDir);
            Assert.Equal(Path.Combine(BootDir, "Config", "OEM") + "/", phoenix.OEMConfigDir);
            Assert.Equal(Path.Combine(BootDir, "Config", "Active") + "/", phoenix.ActiveConfigDir);
            Assert.Equal(Path.Combine(BootDir, "AddIns"), phoenix.AddInsDir);
            Assert.Equal("MelroRix", phoenix.SetupName);
            // The folders reach the Lua state's __Setting table and the settings indexer.
            Assert.Equal(phoenix.BootDir.Replace("\\", "/"), phoenix["BootDir"]);
            // The NcTools service reports the same active folder as Phoenix.
            Assert.Equal(phoenix.ActiveConfigDir, SD.GetService<INcToolsService>().ActiveConfigDir);
            // BootDir cannot be set through the indexer: assigning it throws a plain Exception.
            Assert.Throws<Exception>(() => phoenix["BootDir"] = "x");
        }

        [Fact]
        public void PackUpVendorWithoutTheKeyFailsInit()
        {
            // The RSA key of PackUp.cfg's Vendor was not shipped: an encrypted Vendor makes Init fail (no instance).
            var instanceField = typeof(Phoenix).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static);
            // The current instance is saved so finally can put it back for the other tests.
            var saved = instanceField.GetValue(null);
            var packUpDir = Path.Combine(BootDir, Phoenix.PACK_UP_FOLDER);
            Directory.CreateDirectory(packUpDir);
            var packUp = Path.Combine(packUpDir, Phoenix.PACK_UP_CFG_FILE_NAME);
            try
            {
                File.WriteAllText(packUp, "<PackUp><Vendor>" + Convert.ToBase64String(new byte[64]) + "</Vendor></PackUp>");
                // Clearing the static field makes the next Instance call run Init again with the
                // file just written.
                instanceField.SetValue(null, null);
                Assert.Null(Phoenix.Instance);

                // With an empty PackUp element, Init succeeds and Vendor takes its built-in name.
                File.WriteAllText(packUp, "<PackUp/>");
                Assert.Equal("Bravevia", Phoenix.Instance.Vendor);
            }
            finally
            {
                File.Delete(packUp);
                // Restoring the saved instance undoes the instance built from the test's PackUp
                // file.
                instanceField.SetValue(null, saved);
            }
        }
    }
}
