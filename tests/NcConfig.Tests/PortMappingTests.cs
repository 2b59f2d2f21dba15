/*
 * Tests the port mapping page's shared view model against the active configuration's IOMap.cfg.
 * The first test adds an output port, changes its physical address, saves, and finds the address
 * in the saved "O" element and in the manager's reloaded list, with LD5S_0 as the owner of
 * "LD5S_0.Y3". The second maps two input ports to one controller port and expects only those two
 * to be flagged invalid. Both tests remove their ports in finally blocks because every test uses
 * the same view model.
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace NcConfig.Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, so these stay apart from other
    /// AddInTree users.
    /// </summary>
    [Collection("AddInTree")]
    public class PortMappingTests
    {
        [Fact]
        public void PortEditedThroughThePageIsSavedToIOMap()
        {
            var page = PortMappingViewModel.Instance;
            var port = new MappingPort("Phoenix.G.Test.Run", "", PortType.Out) { Desc = "Test run" };
            page.AddPortMapping(port);
            try
            {
                port.PhysicalAddress = "LD5S_0.Y3";
                Assert.True(port.IsPhysicalAddressModified);
                Assert.True(page.IsModified);
                Assert.True(page.Save());
                Assert.False(page.IsModified);

                var file = Path.Combine(Phoenix.Instance.ActiveConfigDir, "IOMap.cfg");
                var saved = XElement.Load(file).Elements("O").Single(e => (string)e.Attribute("L") == "Phoenix.G.Test.Run");
                Assert.Equal("LD5S_0.Y3", (string)saved.Attribute("P"));
                var reloaded = PortMappingManager.Instance.GetMappingConfig().Single(p => p.LogicAddress == "Phoenix.G.Test.Run");
                Assert.Equal("LD5S_0.Y3", reloaded.PhysicalAddress);
                Assert.Equal("LD5S_0", reloaded.OwnnerController);
            }
            finally
            {
                page.RemovePortMapping(port);
                // Saving after the removal writes IOMap.cfg again without the test port.
                page.SaveAndSort(ListSortDirection.Ascending);
            }
        }

        [Fact]
        public void TwoPortsOnOneControllerPortAreInvalid()
        {
            var page = PortMappingViewModel.Instance;
            var a = new MappingPort("Phoenix.G.A", "LD5S_0.X1", PortType.In);
            var b = new MappingPort("Phoenix.G.B", "LD5S_0.X1", PortType.In);
            var c = new MappingPort("Phoenix.G.C", "LD5S_0.X2", PortType.In);
            foreach (var p in new[] { a, b, c })
                page.AddPortMapping(p);
            try
            {
                // The invalid flags are read only after this explicit status update, not straight
                // after the ports are added.
                PortMappingManager.Instance.UpdatePortsStatus();
                Assert.True(a.IsInvalid && b.IsInvalid);
                Assert.False(c.IsInvalid);
            }
            finally
            {
                foreach (var p in new[] { a, b, c })
                    page.RemovePortMapping(p);
            }
        }
    }
}
