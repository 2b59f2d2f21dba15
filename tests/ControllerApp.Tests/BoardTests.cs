/*
 * Tests that drive the shared test host's device and read back what the board produced on its own:
 * the servo monitor's recording file, the disc tool's port check, and an axis moved through the
 * core's adjuster. Each test calls TestHost.Start first and then works on TestHost.Device and the
 * core's static axes. Because they share that state, the class sits in the xUnit "host"
 * collection, whose tests never run in parallel with each other.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Bravevia.MotionControl;
using Bravevia.Phoenix.DeviceManager;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Core;
using ICSharpCode.SharpZipLib.Zip;
using LuaNet;
using Xunit;

namespace ControllerApp.Tests
{
    /// <summary>Jobs that read back what the board does on its own: the servo monitor's rows, a port check and the core's adjuster.</summary>
    [Collection("host")]
    public class BoardTests
    {
        [Fact]
        public void ARecordingOfTwoAxesHoldsTheFeedbackTheBoardMonitors()
        {
            TestHost.Start();
            Device device = TestHost.Device;
            // The device's core (the host runs the native one): its axes stand at 1.5 and -2.
            device.RTCNC.RTMCC.Configure(new Device.MCCKInfo { NumOfController = 1, NumOfAxis = 2 });
            device.RTCNC.RTMCC.SetRawPosition(0, 1.5, false);
            device.RTCNC.RTMCC.SetRawPosition(1, -2, false);
            var controllers = new List<Controller> { device.Adapter.Buses[0].Controllers[0] };
            // The monitor gets the core's axes and the one controller configured above, before any
            // axis is marked for collection.
            Monitor.Instance.Initialization(MotionControlCore.Axes, controllers);
            Monitor.Instance[0].IsCollect = Monitor.Instance[1].IsCollect = true;
            string file = Path.Combine(TestHost.Root, "record.whadr");
            // The work coordinates match the raw positions set above, so every recorded value is
            // predictable.
            Function workCoor = () => new Dictionary<int, double> { { 0, 1.5 }, { 1, -2 } };

            Assert.True(Monitor.Instance.StartCollect(workCoor, file));
            // At one row a millisecond, 300 ms should give about 300 rows, well above the 50 the
            // test requires.
            Thread.Sleep(300);
            Assert.True(Monitor.Instance.StopCollect());

            // Slot 0 holds the feedback, slot 1 the command position of each axis (pulses of 0.001), a row a millisecond.
            using (var zip = new ZipFile(file))
                foreach (string slot in new[] { "Slot0.dat", "Slot1.dat" })
                    using (var reader = new BinaryReader(zip.GetInputStream(zip.GetEntry(slot))))
                    {
                        // A row holds two Int32 values, 4 bytes each, so each row is 8 bytes; a
                        // 2400-byte entry gives 300 rows.
                        long count = zip.GetEntry(slot).Size / 8;
                        Assert.True(count > 50, count + " samples in " + slot);
                        for (long i = 0; i < count; i++)
                            Assert.Equal(new[] { 1500, -2000 }, new[] { reader.ReadInt32(), reader.ReadInt32() });
                    }
        }

        [Fact]
        public void ADiscToolCheckCountsTheCheckBitsPulsesAndThenStopsTheDisc()
        {
            // Start returns the host's timer, which this test fires by hand while it waits for the
            // check.
            var timer = TestHost.Start();
            var manager = new DeviceManager("DiscManager");
            manager.Initialization(TestHost.Device, false);
            manager.DiskTool.Launch();
            Controller controller = TestHost.Device.Adapter.Buses[0].Controllers[0];
            // The port paths in para name the controller by this key.
            G.SetObject("DiscCtrl", controller);
            BitPort sensor = controller.GetBitPort("X03"), stop = controller.GetBitPort("Y01");
            // Both ports start low, so the count starts at zero and a high stop port at the end
            // can only come from the check.
            sensor.Value = stop.Value = false;
            var para = new CheckPortPara { CheckPort = "Phoenix.G.DiscCtrl.X03", CheckValue = true, ExpectTimes = 3, TimeOut = 2000, SetPort = "Phoenix.G.DiscCtrl.Y01", SetValue = true, ResetDelay = 20 };
            var ended = new ManualResetEvent(false);
            try
            {
                Assert.True(manager.DiskTool.InitiatePortChecker(para, ended, out CheckResult result));
                // Each pass holds the sensor high for 50 ms and then low for 50 ms, giving exactly
                // the three pulses ExpectTimes asks for.
                for (int i = 0; i < 3; i++)
                {
                    sensor.Value = true;
                    Thread.Sleep(50);
                    sensor.Value = false;
                    Thread.Sleep(50);
                }
                // Polls for at most 500 × 10 ms, about 5 s, firing the timer on each pass, and
                // leaves the loop as soon as ended is set.
                for (int i = 0; i < 500 && !ended.WaitOne(0); i++)
                {
                    Thread.Sleep(10);
                    timer.Fire();
                }

                Assert.True(ended.WaitOne(0), "the check did not end");
                Assert.Equal(3, result.ActualTimes);
                Assert.Equal(0, result.ErrorCode);
                Assert.True(stop.Value);
            }
            finally
            {
                // Runs in finally so the disc tool is stopped even when an assertion fails.
                manager.DiskTool.Terminate();
            }
        }

#pragma warning disable 618
        [Fact]
        public void ADistributedAxisFollowsItsSourceAsAProgramMovesIt()
        {
            TestHost.Start();
            Device device = TestHost.Device;
            var distribute = new Distribute.Distribute();
            using (var lua = new CLua())
            {
                // A one-entry table under the global name Distribute; the closing assertions
                // expect axis 1 to move by the same 2 as axis 0.
                CLuaDLL.DoString(lua.LuaState, "Distribute = { [0] = { [0] = 1 } }");
                distribute.Initialization(lua, "Distribute");
            }
            // The adjuster is removed again in finally, so later tests in the collection do not
            // inherit it.
            MotionControlCore.MCC.UpdateAdjusterEx(distribute);
            var config = new LuaNet.NLua();
            config.DoString("D1 = { Type = 'MC', Index = 0, Map = '0', Motions = { 'Auto' } }");
            var channel = new MCChannel("D1");
            channel.Initialization(config, "D1");
            Axis x = MotionControlCore.Axes[0], y = MotionControlCore.Axes[1];
            // Start positions are captured because the test checks the axes' moves relative to
            // where they stood, not where they end up.
            double x0 = x.RawPosition, y0 = y.RawPosition;
            var ended = new BlockingCollection<bool>();
            channel.Auto.TaskEnded += ended.Add;
            try
            {
                // The invariant culture keeps the decimal point a period; x0 = 1.5 gives "G01 X3.5
                // F6000".
                channel.Auto.TaskInfo.Code = string.Format(CultureInfo.InvariantCulture, "G01 X{0} F6000", x0 + 2);
                channel.Auto.StartCode = true;
                // The TaskEnded handler feeds the collection, and TryTake waits up to 10 s for it.
                Assert.True(ended.TryTake(out _, 10000), "the program did not end");
            }
            finally
            {
                MotionControlCore.MCC.UpdateAdjusterEx(null);
                channel.Dispose();
            }

            Assert.Equal(x0 + 2, x.RawPosition, 6);
            // The program names only X, so y's change comes through the installed adjuster.
            Assert.Equal(y0 + 2, y.RawPosition, 6);
        }
#pragma warning restore 618
    }
}
