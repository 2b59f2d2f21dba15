/*
 * Reuses the toc tree built once in TocProjectAddInTests. It checks that the ui node hangs under
 * the solution node and lists Main.xaml from the UI folder, but not notes.txt.
 */
using System.Linq;
using Xunit;

namespace NcConfig.AddIns.Tests
{
    [Collection("AddInTree")]
    public class UIAddInTests
    {
        [Fact]
        public void LoadedSolutionGetsTheUINodeWithTheFilesOfTheUIFolder()
        {
            var tree = TocProjectAddInTests.Tree.Value.Tree;
            var ui = tree.ListData.Single(n => n.ID == "ui");
            Assert.Equal("melrorix", ui.ParentID);
            Assert.Contains(ui, tree.ListData.Single(n => n.ID == "melrorix").ChildItem);
            // Only the names that match the manifest's FileType.
            Assert.Equal(new[] { "Main.xaml" }, ui.ChildItem.Select(n => n.Label));
        }
    }
}
