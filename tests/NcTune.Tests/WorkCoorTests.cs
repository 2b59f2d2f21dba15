using System.Linq;
using Bravevia.Phoenix.MotionControl.Channel;
using Xunit;

namespace NcTune.Tests
{
    /// <summary>NcTune.WorkCoor's pad data: the work coordinate systems, public and tool offsets of the current channel.</summary>
    public class WorkCoorTests
    {
        [Fact]
        public void TheWorkCoorPadShowsEachSystemsOffsetsEditsThemAndSwitchesTheSystem()
        {
            MCChannel channel = TestHost.Channel("W1", "Motions = { 'WorkCoor', 'Tools' }, WorkCoor = { Coors = 'G54,G55,G56' }, Tools = { Count = 4 }");
            Bravevia.Phoenix.Framework.Phoenix.SetObject("G.W1", channel);
            WorkCoor coor = channel.WorkCoor;
            var context = new WorkCoorDataContext(channel);

            Assert.Equal(new[] { "G54", "G55", "G56" }, context.WorkCoorOffsetList.Select(e => e.CoorName));
            Assert.Equal(new[] { "1", "2", "3" }, context.ToolOffsetList.Select(e => e.CoorName));
            OffsetEntity g55 = context.WorkCoorOffsetList[1];
            Assert.Equal(new[] { "X", "Y" }, g55.OffsetDics.Keys);

            // Each cell shows its offset (as the grid reads it before an edit), then takes the edited value.
            coor.Coors["G55"].Offset[1] = 2;
            Assert.Equal(2.0, double.Parse(g55.OffsetDics["Y"].DisplayValue.ToString()));
            g55.OffsetDics["Y"].DisplayValue = "12.5";
            Assert.Equal(0.0, double.Parse(context.PublicOffsetList[0].OffsetDics["X"].DisplayValue.ToString()));
            context.PublicOffsetList[0].OffsetDics["X"].DisplayValue = "1.5";
            Assert.Equal(0.0, double.Parse(context.ToolOffsetList[1].OffsetDics["Y"].DisplayValue.ToString()));
            context.ToolOffsetList[1].OffsetDics["Y"].DisplayValue = "3";
            Assert.Equal(12.5, coor.Coors["G55"].Offset[1]);
            Assert.Equal(0, coor.Coors["G54"].Offset[1]);
            Assert.Equal(1.5, coor.PublicOffsetEx[0]);
            Assert.Equal(3, ((Tools)channel["Tools"])[2].Offset[1]);
            // Each edit saved its owner: the offsets are read back by a work coordinate object and tool table of the same configuration.
            var lua = new LuaNet.NLua();
            lua.DoString("W1 = { WorkCoor = { Coors = 'G54,G55,G56' }, Tools = { Count = 4 } }");
            var kept = new WorkCoor("WorkCoor");
            kept.Initialization(lua, "W1.WorkCoor");
            var keptTools = new Tools();
            keptTools.Initialization(lua, "W1.Tools");
            Assert.Equal(12.5, kept.Coors["G55"].Offset[1]);
            Assert.Equal(1.5, kept.PublicOffsetEx[0]);
            Assert.Equal(3, keptTools[2].Offset[1]);

            Assert.False(g55.IsCurrentCoor);
            Assert.True(g55.SetWorkCoorCommand.CanExecute("G55"));
            g55.SetWorkCoorCommand.Execute("G55");
            Assert.Equal("G55", context.WorkCoorType);
            Assert.True(g55.IsCurrentCoor);
            Assert.Same(coor.Coors["G55"], coor.Current);
        }
    }
}
