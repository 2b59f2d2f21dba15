/*
 * Checks that MCodeManager saves user M codes and UsersDefine.mod entries under the OEM folder,
 * and that a fresh manager reads them back. Each test creates the UsersDefine folder and works
 * through one or more managers. Each then deletes the folder in finally, so no saved records reach
 * the next test. One test turns the list file's path into a directory, so the save cannot write it
 * and the warning comes out as an exception.
 */
using System;
using System.IO;
using System.Linq;
using MCodeConfig;
using NcConfig.ConfigHelper.Toc;
using Xunit;

namespace NcConfig.AddIns.Tests
{
    [Collection("AddInTree")]
    public class MCodeConfigTests
    {
        /// <summary>
        /// Recomputed from TocService.OEMDir on each access; every test creates this folder and
        /// removes it at the end.
        /// </summary>
        static string UsersDefine => Path.Combine(TocService.OEMDir, "UsersDefine");

        [Fact]
        public void UserMCodeIsSavedAndLoadedBack()
        {
            Directory.CreateDirectory(UsersDefine);
            var program = Path.Combine(UsersDefine, "120.lua");
            // The function body reappears below inside MCode.ncprog, with a comma added after its
            // final end.
            File.WriteAllText(program, "M120 = function()\n  Clamp(true)\nend");
            try
            {
                var manager = new MCodeManager();
                // MCodeValue names the function inside the UsersMCode table, and MCodeName is the
                // M number it is bound to.
                manager.MCodeAdds.Add(new MCodeAddViewModel { MCodeName = 120, MCodeDescribe = "Clamp", MCodeValue = "UsersMCode.M120", MCodePath = program });
                manager.SaveMCodeFile();

                // The program joins the UsersMCode table of MCode.ncprog and the function is bound to M120.
                var ncprog = File.ReadAllText(manager.UsersDefineNcprogFile);
                Assert.StartsWith("UsersMCode = {", ncprog);
                Assert.Contains("--Clamp", ncprog);
                Assert.Contains("  Clamp(true)\nend,", ncprog);
                // Saving also updates the shared MCodeViewModel.Instance, whose UserDefines gains
                // the M120 binding.
                Assert.Contains(MCodeViewModel.Instance.UserDefines, b => b.MCode == 120 && b.Function.Path == "UsersMCode.M120");

                // A new manager reads the record back from MCode.list.
                var loaded = new MCodeManager().MCodeAdds.Single(a => a.MCodeName == 120);
                Assert.Equal(("Clamp", "UsersMCode.M120", program), (loaded.MCodeDescribe, loaded.MCodeValue, loaded.MCodePath));

                // A record whose program file is gone is dropped on the next save.
                File.Delete(program);
                manager.SaveMCodeFile();
                // A new manager is used so the check covers what was written to disk, not the
                // first manager's in-memory list.
                Assert.Empty(new MCodeManager().MCodeAdds);
            }
            finally
            {
                Directory.Delete(UsersDefine, true);
            }
        }

        [Fact]
        public void ASaveThatCannotWriteMCodeListIsReported()
        {
            Directory.CreateDirectory(UsersDefine);
            try
            {
                var manager = new MCodeManager();
                // A directory at the list file's path makes the file write fail.
                Directory.CreateDirectory(manager.UsersDefineMCodeListFile);
                // The test shim's MessageBox throws the warning it would show.
                var shown = Assert.Throws<InvalidOperationException>(() => manager.SaveMCodeFile());
                // The message starts with the caption NcConfig because both Show overloads throw
                // caption + ": " + text.
                Assert.StartsWith("NcConfig: ", shown.Message);
            }
            finally
            {
                Directory.Delete(UsersDefine, true);
            }
        }

        [Fact]
        public void AUserMCodeWithACommaInItsDescriptionLoadsBackWhole()
        {
            Directory.CreateDirectory(UsersDefine);
            var program = Path.Combine(UsersDefine, "121.lua");
            File.WriteAllText(program, "M121 = function()\n  Clamp(false)\nend");
            try
            {
                var manager = new MCodeManager();
                // A description holding a comma must come back unchanged, along with the value and
                // path.
                manager.MCodeAdds.Add(new MCodeAddViewModel { MCodeName = 121, MCodeDescribe = "Clamp, left", MCodeValue = "UsersMCode.M121", MCodePath = program });
                manager.SaveMCodeFile();

                var loaded = new MCodeManager().MCodeAdds.Single(a => a.MCodeName == 121);
                Assert.Equal(("Clamp, left", "UsersMCode.M121", program), (loaded.MCodeDescribe, loaded.MCodeValue, loaded.MCodePath));
            }
            finally
            {
                Directory.Delete(UsersDefine, true);
            }
        }

        [Fact]
        public void UsersDefineModEntriesAreSavedAndLoadedBack()
        {
            Directory.CreateDirectory(UsersDefine);
            // One Boolean member D0; its Param, Name and Tag attributes come back as
            // ClassifyFlag.Control, ParamName and Permissions.
            File.WriteAllText(Path.Combine(UsersDefine, "UsersDefine.mod"),
                "<Mods><UsersDefine><Member Type=\"Boolean\" Name=\"D0\" Value=\"False\"><Attrs><Param>Control</Param><Name>Clamp</Name><Tag>Manufacturer</Tag></Attrs></Member></UsersDefine></Mods>");
            try
            {
                var manager = new MCodeManager();
                manager.LoadMod();
                var d0 = Assert.Single(manager.MCodeMods);
                Assert.Equal(("D0", ClassifyFlag.Control, DataTypeFlag.Boolean, "Clamp", "Manufacturer"), (d0.Addressing, d0.Classify, d0.DataType, d0.ParamName, d0.Permissions));

                // ParamName is set on an Out port so the reload can show it is not kept; SaveMod
                // is followed by ModView.Save, whose result must be true.
                manager.MCodeMods.Add(new MCodeModViewModel { Addressing = "D1", DataType = DataTypeFlag.Int, DefaultV = "5", Classify = ClassifyFlag.Out, Describe = "Lamp", ParamName = "ignored" });
                manager.SaveMod();
                Assert.True(manager.ModView.Save());

                var reloaded = new MCodeManager();
                reloaded.LoadMod();
                // The reload keeps the saved order: the loaded D0 first, then the added D1.
                Assert.Equal(new[] { "D0", "D1" }, reloaded.MCodeMods.Select(m => m.Addressing));
                var d1 = reloaded.MCodeMods[1];
                // A port keeps only its classify and description: Name, Tag, Unit and Check belong to parameters.
                Assert.Equal((DataTypeFlag.Int, "5", ClassifyFlag.Out, "Lamp", null), (d1.DataType, d1.DefaultV, d1.Classify, d1.Describe, d1.ParamName));
                // D0, a Control entry, keeps its ParamName through the save.
                Assert.Equal("Clamp", reloaded.MCodeMods[0].ParamName);
            }
            finally
            {
                Directory.Delete(UsersDefine, true);
            }
        }
    }
}
