using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Input;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using Machine;
using NcConfig.Controls.ConfigTree;
using NcConfigExample;
using Xunit;

namespace NcConfig.AddIns.Tests
{
    [Collection("AddInTree")]
    public class NcConfigExampleTests
    {
        [Fact]
        public void TheExampleFolder_LoadsIntoOneTree_WhoseMainMenuAndPadsBuild()
        {
            // The add-ins' manifests of one folder, with the host's: each menu gathers items of several add-ins.
            var menu = Program.MainMenu(null).Cast<MenuItem>().ToList();
            Assert.Equal(new object[] { "System", "Machine", "Debug" }, menu.Select(m => m.Header));
            Func<int, string[]> ids = i => menu[i].Items.OfType<SDMenuCommand>().Select(c => c.Codon.Id).ToArray();
            Assert.Subset(ids(0).ToHashSet(), new[] { "DataWizard", "ConfigManagement", "Encryption", "HealthAnalyze", "Localizer", "Log" }.ToHashSet());
            Assert.Subset(ids(1).ToHashSet(), new[] { "MachineComponents", "MCodeConfig" }.ToHashSet());
            Assert.Contains("Attach", ids(2));

            // The pads through the host's Pad doozer, their classes from the folder's assemblies (their views need WPF).
            var pads = SD.Workbench.PadContentCollection.Select(p => p.Codon.AddIn.FindType(p.Class).FullName).OrderBy(n => n);
            Assert.Equal(new[] { "Log.AddIn.LogPad", "NcConfig.Controls.ConfigTree.ConfigTreePad", "Toc.Project.AddIn.TocTreePad" }, pads);
        }

        [Fact]
        public void LabelCutLigatureAutostart_JoinsItsPageModelToTheMachineComponents()
        {
            // The installation two folders up, joined as the view model joins them: the component's toc folder and
            // NcAdapter's, with no labeller.
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(baseDir, "..", "..", "Tocs", "LBLigature"));
            Directory.CreateDirectory(baseDir + "../../Bin/NcAdapter");

            ((ICommand)AddInTree.BuildItem("/SharpDevelop/Workbench/AutostartNothingLoaded/LabelCutLigatureCommand", null)).Execute(null);
            var component = LabelCutLigatureViewModel.Instance;
            for (int i = 0; i < 200 && !MachineComponentsViewModel.Instance.Addins.Contains(component); i++)
                Thread.Sleep(50);
            Assert.Contains(component, MachineComponentsViewModel.Instance.Addins);

            // Its config-tree item under MachinePart opens its one page.
            var item = ConfigTreeService.FindTreeItem("MachinePart").Children.Single(c => c.Id == "LabelCutLigature");
            ConfigTreeService.Open(item);
            ConfigTreeService.Open(item);
            Assert.Equal("Labeller link", Assert.Single(SD.Workbench.ViewContentCollection.OfType<LabelCutLigatureView>()).TitleName);
        }
    }
}
