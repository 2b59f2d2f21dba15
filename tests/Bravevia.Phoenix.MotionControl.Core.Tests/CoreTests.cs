/*
 * Tests the core axis table and the ALEC and straightness compensation data. CoreFixture runs once
 * for the class: it starts TestHost at a temp root, runs a Lua chunk defining Core.Adapter and
 * leaves Core on the Lua stack. It then places X and Y in the axis table, runs MCC.Initialization
 * followed by Axes.Initialization and keeps the latter's result. All axis tests share that core,
 * so a value one test writes stays for the next. Each compensation test builds its own data object
 * in its own temp directory.
 */
using System;
using System.IO;
using System.Linq;
using LuaNet;
using Xunit;

namespace Bravevia.Phoenix.MotionControl.Core.Tests
{
    /// <summary>
    /// MCC over the native core stand-in and two axes X, Y mapped by the Adapter table of one controller
    /// (channel 0 -> axis 0, channel 1 -> axis 1, channel 2 unused).
    /// </summary>
    public class CoreFixture : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "mcc-" + Guid.NewGuid().ToString("N"));

        public CoreFixture()
        {
            TestHost.Start(root);
            // The CLua is disposed once initialization has read from it.
            using (var lua = new CLua())
            {
                CLuaDLL.DoString(lua.LuaState, "Core = { Adapter = { NumOfController = 1, [0] = { Map = { [0] = 0, [1] = 1, [2] = -1 } } } }");
                // GetGlobal pushes Core onto the stack of the same state that both Initialization
                // calls are given.
                CLuaDLL.GetGlobal(lua.LuaState, "Core");
                // The axes are placed before the two Initialization calls, which give them the
                // indices checked below.
                MotionControlCore.Axes[0] = new PhysicalAxis("X", 0);
                MotionControlCore.Axes[1] = new PhysicalAxis("Y", 1);
                MotionControlCore.MCC.Initialization(lua.LuaState);
                Initialized = MotionControlCore.Axes.Initialization(lua);
            }
        }

        /// <summary>
        /// Holds the result of Axes.Initialization, which the first test checks.
        /// </summary>
        public bool Initialized { get; private set; }

        public void Dispose()
        {
            try { Directory.Delete(root, true); } catch (IOException) { }
        }
    }

    public class CoreTests : IClassFixture<CoreFixture>
    {
        private readonly CoreFixture fixture;

        public CoreTests(CoreFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void AxesInitializeFromTheLuaTableAndReportAPositionWrittenToTheCore()
        {
            Assert.True(fixture.Initialized);
            Assert.Equal(2, MotionControlCore.Axes.Length);
            // Y is target 1 on controller 0, per the Adapter map.
            Assert.Equal(1, MotionControlCore.Axes[1].TargetIndex);
            Assert.Equal(0, MotionControlCore.Axes[1].ControlIndex);

            MotionControlCore.Axes[1].RawPosition = 12.5;

            Assert.Equal(12.5, MotionControlCore.MCC.GetPosition(1));
            Assert.Equal(12.5, MotionControlCore.Axes[1].Position);
            // The pulse count is 12.5 / 0.001 = 12500, with Y's feedback per pulse at 0.001.
            Assert.Equal(12500, MotionControlCore.Axes[1].FeedBackPulse);
        }

        [Fact]
        public void AnAxisParameterChangeReachesTheCore()
        {
            // Only X changes, and Y keeps 0.001, so the tests reading Y are unaffected.
            MotionControlCore.Axes[0].PerPulse = 0.002;

            Assert.Equal(0.002, MotionControlCore.Axes[0].FeedBackPerPulse);
            MotionControlCore.Axes[0].FeedBackPulse = 100;
            // 100 pulses at 0.002 each give 0.2.
            Assert.Equal(0.2, MotionControlCore.Axes[0].RawPosition, 9);
            Assert.Equal(0.001, MotionControlCore.Axes[1].FeedBackPerPulse);
        }

        [Fact]
        public void AxesInitializeOnlyOnce()
        {
            using (var lua = new CLua())
            {
                // A second run returns false and leaves the fixture's mapping as it was.
                Assert.False(MotionControlCore.Axes.Initialization(lua));
            }
            Assert.Equal(1, MotionControlCore.Axes[1].TargetIndex);
        }

        [Fact]
        public void AnAxisErrorImportThatFailsPartwayKeepsThePointsImportedBefore()
        {
            // Uses its own directory, deleted at the end.
            string dir = Path.Combine(Path.GetTempPath(), "alec-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string good = Path.Combine(dir, "good.xml"), bad = Path.Combine(dir, "bad.xml");
            // The first point has no negative reading; the second file's second point cannot be read.
            File.WriteAllText(good, "<Root><Axis Name='X'><CheckPoint Nominal='100' PositivePhysical='100.5'/></Axis></Root>");
            File.WriteAllText(bad, "<Root><Axis Name='X'><CheckPoint Nominal='200' PositivePhysical='200.5' NegativePhysical='200.25'/>"
                + "<CheckPoint Nominal='300' PositivePhysical='x' NegativePhysical='300'/></Axis></Root>");
            var datas = new CompensatorALECDatas();
            // The file named does not exist.
            datas.Initialize(Path.Combine(dir, "none.xml"), 2);

            Assert.True(datas.Import(good));
            // The bad file fails on its second point, and none of its points remain, not even the
            // readable one at 200.
            Assert.False(datas.Import(bad));

            MeasureMent kept = datas.ALECDatas[0].Single();
            Assert.Equal(100, kept.Nominal);
            // Positive is the reading less the nominal, 100.5 - 100 = 0.5. With no negative
            // reading, Negative is NaN.
            Assert.Equal(0.5, kept.Positive, 9);
            Assert.True(double.IsNaN(kept.Negative));
            // A second Initialize leaves the two axes and their points as they are.
            Assert.True(datas.Initialize(Path.Combine(dir, "none.xml"), 2));
            Assert.Equal(2, datas.ALECDatas.Count);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void AStraightnessImportThatFailsPartwayKeepsThePointsImportedBefore()
        {
            string dir = Path.Combine(Path.GetTempPath(), "straight-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string good = Path.Combine(dir, "good.xml"), bad = Path.Combine(dir, "bad.xml");
            // The second file's second point cannot be read.
            File.WriteAllText(good, "<Root><AxisConfig MoveAxisName='X' CompenAxisName='Y' Coefficient='1'/>"
                + "<CheckPoint Nominal='100' PositiveCompensation='0.5' NegativeCompensation='0.25'/></Root>");
            File.WriteAllText(bad, "<Root><AxisConfig MoveAxisName='X' CompenAxisName='Y' Coefficient='1'/>"
                + "<CheckPoint Nominal='200' PositiveCompensation='0.5' NegativeCompensation='0.25'/>"
                + "<CheckPoint Nominal='300' PositiveCompensation='x' NegativeCompensation='0.25'/></Root>");
            var datas = new CompensatorStraightnessDatas();
            datas.Initialize(Path.Combine(dir, "none.xml"), 1);

            Assert.True(datas.Import(good));
            Assert.False(datas.Import(bad));

            // Only the good file's point remains; the bad file's readable point at 200 is not
            // kept.
            Assert.Equal(100, datas.StraightnessDatas[0].StraightnessMeasureMent.Single().Nominal);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void AStraightnessSecondInitializeKeepsTheTablesAndImportedPoints()
        {
            string dir = Path.Combine(Path.GetTempPath(), "straight-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string good = Path.Combine(dir, "good.xml");
            File.WriteAllText(good, "<Root><AxisConfig MoveAxisName='X' CompenAxisName='Y' Coefficient='1'/>"
                + "<CheckPoint Nominal='100' PositiveCompensation='0.5' NegativeCompensation='0.25'/></Root>");
            var datas = new CompensatorStraightnessDatas();
            datas.Initialize(Path.Combine(dir, "none.xml"), 1);
            Assert.True(datas.Import(good));

            // A second Initialize on the same object succeeds.
            Assert.True(datas.Initialize(Path.Combine(dir, "none.xml"), 1));

            // The test expects two tables, with the imported point still first in table 0.
            Assert.Equal(2, datas.StraightnessDatas.Count);
            Assert.Equal(100, datas.StraightnessDatas[0].StraightnessMeasureMent.Single().Nominal);
            Directory.Delete(dir, true);
        }
    }
}
