/*
 * Produces .whadr recordings two ways and reads them back as zip archives: Collector, configured
 * through the shared Monitor instance and fed by Write calls between Start and Stop, and
 * DataRecorder, fed by Record calls between Open and Close. Samples decodes a SlotN.dat entry as
 * 32-bit integers, and Xml picks one element by its Index attribute from Meta.xml, Begin.xml or
 * End.xml. Two further tests dispose an unstarted Collector and force a dispatch of an empty
 * DataFifo.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Bravevia.MotionControl;
using Bravevia.Phoenix.MotionControl.Core;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace ControllerApp.Tests
{
    /// <summary>The servo data collector and the file recorder writing a recording (.whadr) through the recorder library.</summary>
    [Collection("host")]
    public class CollectorTests
    {
        /// <summary>
        /// BinaryReader reads little-endian integers; the count is the entry's uncompressed size
        /// over 4, so an empty entry gives an empty array and trailing bytes short of four are not
        /// read.
        /// </summary>
        static int[] Samples(ZipFile zip, string entry)
        {
            using (var reader = new BinaryReader(zip.GetInputStream(zip.GetEntry(entry))))
            {
                var values = new List<int>();
                for (long i = 0; i < zip.GetEntry(entry).Size / 4; i++)
                    values.Add(reader.ReadInt32());
                return values.ToArray();
            }
        }

        /// <summary>
        /// Single throws unless exactly one element carries that Index, so a duplicate entry fails
        /// the test.
        /// </summary>
        static XElement Xml(ZipFile zip, string entry, string element, int index)
        {
            using (var stream = zip.GetInputStream(zip.GetEntry(entry)))
                return XDocument.Load(stream).Root.Elements(element).Single(e => (int)e.Attribute("Index") == index);
        }

        [Fact]
        public void MonitorSamplesOfACollectedAxisAreWrittenOut()
        {
            TestHost.Start();
            Device device = TestHost.Device;
            var controllers = new List<Controller> { device.Adapter.Buses[0].Controllers[0] };
            Monitor.Instance.Initialization(MotionControlCore.Axes, controllers);
            // Only axis 1, which the host names Y, is collected, and its slot 3 is set to monitor
            // torque.
            Monitor.Instance[1].IsCollect = true;
            Monitor.Instance[1].Options[3] = (int)Collector.MonitorOption.MON_TRQ;
            string file = Path.Combine(TestHost.Root, "collect.whadr");
            var collector = new Collector(MotionControlCore.Axes, controllers) { MaxCollectTime = 1 };
            double progress = -1;
            collector.CollectEventHandler = (s, e) => progress = e.ProgressValue;

            // The value 2.5 is axis 1's work coordinate at Start and is read back from Begin.xml;
            // Stop's 3.5 goes to End.xml.
            Assert.True(collector.Start(new Dictionary<int, double> { { 1, 2.5 } }, file));
            for (int i = 0; i < 3; i++)
            {
                // Each call writes one sample index into one slot; only the second value, matching
                // collected axis 1, is recorded, so Slot0 gets 200, 201, 202.
                collector.Write(MONITOR_SLOT.OPTION0, (uint)i, new[] { 100 + i, 200 + i, 0, 0, 0 });
                collector.Write(MONITOR_SLOT.OPTION3, (uint)i, new[] { 0, 1500, 0, 0, 0 });
            }
            Assert.True(collector.Stop(new Dictionary<int, double> { { 1, 3.5 } }));

            // Six Write calls were made, but progress counts three samples, one per sample index,
            // out of DataNumber.
            Assert.Equal(3 * 100.0 / Collector.DataNumber, progress, 9);
            using (var zip = new ZipFile(file))
            {
                Assert.Equal(new[] { 200, 201, 202 }, Samples(zip, "Slot0.dat"));
                Assert.Equal(new[] { 1500, 1500, 1500 }, Samples(zip, "Slot3.dat"));
                // Slot 1 got no writes, so its entry is present but empty.
                Assert.Empty(Samples(zip, "Slot1.dat"));
                XElement y = Xml(zip, "Meta.xml", "Axis", 1);
                Assert.Equal("Y", (string)y.Attribute("Name"));
                Assert.Equal("1", (string)y.Attribute("Collect"));
                XElement torque = y.Elements("Slot").Single(s => (int)s.Attribute("Index") == 3);
                Assert.Equal(11, (int)torque.Attribute("Option"));
                Assert.Equal(0.01, (double)torque.Attribute("Factor"));
                // Axis 0 still appears in Meta.xml, flagged as not collected.
                Assert.Equal("0", (string)Xml(zip, "Meta.xml", "Axis", 0).Attribute("Collect"));
                Assert.Equal(2.5, (double)Xml(zip, "Begin.xml", "Axis", 1).Attribute("WorkCoor"));
                Assert.Equal(3.5, (double)Xml(zip, "End.xml", "Axis", 1).Attribute("WorkCoor"));
                Assert.Equal(3, (int)Xml(zip, "End.xml", "Count", 0));
            }
        }

        [Fact]
        public void TheFileRecorderWritesFramesOfCollectedAxesOnlyWhileOpen()
        {
            TestHost.Start();
            // X may collect, with a feed monitor on slot 0 scaled by 0.001; Y sets a monitor
            // option but is not allowed to collect.
            var x = new AxisInfo { Name = "X", AllowCollect = true, PositionInfo = new PositionInfo { WorkCoor = 1.25 } };
            x.MonitorOptions[0] = MonitorOption.MON_FEED;
            x.Factor[0] = 0.001;
            var y = new AxisInfo { Name = "Y" };
            y.MonitorOptions[0] = MonitorOption.MON_FEED;
            DataRecorder recorder = DataRecorder.Instance;
            string dir = Path.Combine(TestHost.Root, "recorder");

            // Recording is refused before Open, and Open refuses a blank directory.
            Assert.False(recorder.Record(new int[2, 4]));
            Assert.False(recorder.Open(new[] { x, y }, " "));
            Assert.True(recorder.Open(new[] { x, y }, dir));
            // One row per axis with four slot values; only X's first value, 7 then 8, is written,
            // and Y's 9s are dropped.
            Assert.True(recorder.Record(new[,] { { 7, 0, 0, 0 }, { 9, 0, 0, 0 } }));
            Assert.True(recorder.Record(new[,] { { 8, 0, 0, 0 }, { 9, 0, 0, 0 } }));
            Assert.True(recorder.Close());
            Assert.False(recorder.Record(new int[2, 4]));

            // Open names the file itself, so the directory is searched for its one recording.
            using (var zip = new ZipFile(Directory.GetFiles(dir, "*.whadr").Single()))
            {
                Assert.Equal(new[] { 7, 8 }, Samples(zip, "Slot0.dat"));
                XElement feed = Xml(zip, "Meta.xml", "Axis", 0).Elements("Slot").First();
                Assert.Equal((int)MonitorOption.MON_FEED, (int)feed.Attribute("Option"));
                Assert.Equal(0.001, (double)feed.Attribute("Factor"));
                Assert.Equal(1.25, (double)Xml(zip, "Begin.xml", "Axis", 0).Attribute("WorkCoor"));
                Assert.Equal(2, (int)Xml(zip, "End.xml", "Count", 0));
            }
        }

        [Fact]
        public void ACollectorDisposedBeforeAnyStartDoesNotThrow()
        {
            TestHost.Start();
            var controllers = new List<Controller> { TestHost.Device.Adapter.Buses[0].Controllers[0] };
            var collector = new Collector(MotionControlCore.Axes, controllers);

            collector.Dispose();
        }

        [Fact]
        public void AForcedDispatchOfEmptyMonitorQueuesHandsOutNoFrames()
        {
            // IsMonitor belongs to the shared MonitorEx instance, so it is swapped for a 1 by 4
            // grid with one cell set and put back after the dispatch.
            MonitorEx owner = MonitorEx.Instance;
            bool[,] kept = owner.IsMonitor;
            owner.IsMonitor = new bool[1, 4];
            owner.IsMonitor[0, 0] = true;
            var fifo = new DataFifo(owner, 1, 4);
            // Starting at -1 tells a handler that never ran apart from one that saw zero frames.
            int frames = -1;
            fifo.DataDispatcher += (s, e) => frames = e.Data.Count;

            // Passing true forces a dispatch although nothing was queued.
            fifo.TryDispatchData(true);
            owner.IsMonitor = kept;

            Assert.Equal(0, frames);
        }
    }
}
