/*
 * Loads every add-in manifest found next to the test assembly into the AddIn tree and checks that
 * what they declare can be created. Each pad under the workbench pads path must resolve its class
 * in its own add-in. Each codon that names a class, at any depth under the main menu, must produce
 * either an ICommand or a menu item builder. The collected pad classes and command types are then
 * checked against a fixed list of NcTune pads and menu commands.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using Xunit;

namespace NcTune.Tests
{
    /// <summary>The NcTune add-ins' manifests in the build output, loaded into the SharpDevelop stand-in's AddIn tree.</summary>
    public class ManifestTests
    {
        static string OutputDir
        {
            get { return Path.GetDirectoryName(typeof(ManifestTests).Assembly.Location); }
        }

        /// <summary>
        /// Yields the node before recursing into each child, so the main menu node and all its
        /// descendants are visited depth first.
        /// </summary>
        static IEnumerable<AddInTreeNode> Nodes(AddInTreeNode node)
        {
            yield return node;
            foreach (AddInTreeNode child in node.ChildNodes.Values)
                foreach (AddInTreeNode n in Nodes(child))
                    yield return n;
        }

        [Fact]
        public void TheManifestsLoadAndEveryPadAndCommandTheyNameIsCreated()
        {
            TestHost.Start();
            // Clearing first keeps add-ins loaded by earlier tests out of the name and class
            // checks.
            AddInTree.Clear();
            AddInTree.LoadDirectory(OutputDir);
            string[] names = AddInTree.AddIns.Select(a => a.Name).ToArray();
            Assert.Contains("NcTune.Absolute", names);
            Assert.Contains("NcTune.AxesErrEditor", names);

            var padClasses = new List<string>();
            foreach (PadDescriptor pad in AddInTree.BuildItems<PadDescriptor>("/SharpDevelop/Workbench/Pads", null))
            {
                Assert.NotNull(pad.Codon.AddIn.FindType(pad.Class));
                padClasses.Add(pad.Class);
            }
            Assert.Contains("NcTune.AxesErrEditorPad", padClasses);

            var commands = new List<object>();
            foreach (AddInTreeNode node in Nodes(AddInTree.GetTreeNode("/SharpDevelop/Workbench/MainMenu")))
                foreach (Codon codon in node.Codons.Where(c => c.Properties.Contains("class")))
                {
                    // Codons of type Builder are created straight from their class; all others go
                    // through a MenuItemDescriptor, as a menu would create them.
                    object command = codon.Properties["type"] == "Builder"
                        ? codon.AddIn.CreateObject(codon.Properties["class"])
                        : new MenuItemDescriptor(null, codon, new object[0], codon.Conditions).CreateCommand();
                    // The codon's text is the failure message, naming the entry that produced
                    // neither type.
                    Assert.True(command is System.Windows.Input.ICommand || command is IMenuItemBuilder, codon.ToString());
                    commands.Add(command);
                }
            Assert.Contains(commands, c => c.GetType().FullName == "NcTune.Absolute.DatumDeleteAllMenuItem");
            Assert.Contains(commands, c => c.GetType().FullName == "NcTune.AxesErrEditorMenuItem");
            Assert.Contains(commands, c => c.GetType().FullName == "NcTune.Option.AboutMenuItem");
            Assert.Contains(commands, c => c.GetType().FullName == "NcTune.NcCloudMenuItem");
            Assert.Contains(commands, c => c.GetType().FullName == "NcTune.DrillTap.DrillTapMenuItem");
            Assert.Contains(commands, c => c.GetType().FullName == "NcTune.QEC.QECDebugMenuItem");
            Assert.Contains("NcTune.QEC.QECStudyPad", padClasses);
            Assert.Contains("NcTune.DrillTap.DrillTapPad", padClasses);
            Assert.Contains(commands, c => c.GetType().FullName == "NcTune.ReconnectControllerMenuItem");
            Assert.Contains(commands, c => c.GetType().FullName == "NcTune.WorkCoorMenuItem");
            Assert.Contains(commands, c => c.GetType().FullName == "NcTune.DriverParameterMenuItem");
            Assert.Contains("NcTune.ControlPad", padClasses);
            Assert.Contains("NcTune.WorkCoorPad", padClasses);
            Assert.Contains("NcTune.DriverParameterPad", padClasses);
        }
    }
}
