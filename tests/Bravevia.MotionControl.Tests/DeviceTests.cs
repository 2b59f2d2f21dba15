/*
 * Builds Device objects over NativeDriver, whose static Buses table each test sets to one bus of
 * model names, then opens them. It checks the controllers, ports, apps, licence state and axis
 * settings those devices expose. Because Buses is static and shared, the "board" collection keeps
 * these tests, and LambdaPLCTests, from running at the same time. Each test opens a device under
 * its own name.
 */
using System;
using Bravevia.MotionControl;
using Xunit;

namespace Bravevia.MotionControl.Tests
{
    /// <summary>Controllers built by the bus of the stand-in board from the model dlls.</summary>
    [Collection("board")]
    public class DeviceTests
    {
        /// <summary>
        /// Each string is one controller slot on the single bus. The helper is internal so that
        /// LambdaPLCTests can build devices the same way.
        /// </summary>
        internal static Device Create(string name, params string[] models)
        {
            NativeDriver.Buses = new[] { models };
            return new Device(name);
        }

        private static Device Open(string name, params string[] models)
        {
            Device device = Create(name, models);
            device.Open();
            return device;
        }

        [Fact]
        public void LambdaControllerMapsNamedBitAndReadsEmulatedValue()
        {
            Controller ctrl = Open("DevLambda", "LD5S").Adapter.Buses[0].Controllers[0];

            // The controller class is picked from the model name: "LD5S" yields
            // Bravevia.MotionControl.LD5S.
            Assert.Equal("Bravevia.MotionControl.LD5S", ctrl.GetType().FullName);
            Assert.Equal(5, ctrl.NumofAxis);
            // In this controller's layout, X inputs start at offset 48, so X03 sits at 51. An
            // unknown name such as "SX03" gives -1 rather than throwing.
            Assert.Equal(48 + 3, ctrl.GetPortOffset("X03"));
            Assert.Equal(-1, ctrl.GetPortOffset("SX03"));

            BitPort x03 = ctrl.GetBitPort("X03");
            Assert.False(x03.Value);
            // Emulation is addressed by the "_Obj" name, while GetBitPort takes the plain name. ON
            // forces Value true, OFF forces it false, and NULL removes the override, so Emulate
            // becomes null.
            ctrl.SetPortEmulate("X03_Obj", Controller.EMULATE_STATE.EMULATE_ON);
            Assert.True(x03.Value);
            // The same bit is also exposed as a public property named after the port.
            Assert.True((bool)ctrl.GetType().GetProperty("X03").GetValue(ctrl, null));
            ctrl.SetPortEmulate("X03_Obj", Controller.EMULATE_STATE.EMULATE_OFF);
            Assert.False(x03.Value);
            ctrl.SetPortEmulate("X03_Obj", Controller.EMULATE_STATE.EMULATE_NULL);
            Assert.Null(x03.Emulate);
        }

        [Fact]
        public void OutputPortsReadBackAndUnknownPortsFail()
        {
            Controller ctrl = Open("DevOut", "LD21L-04").Adapter.Buses[0].Controllers[0];

            BitPort y00 = ctrl.GetBitPort("Y00");
            y00.Value = true;
            Assert.True((bool)ctrl.GetType().GetProperty("Y00").GetValue(ctrl, null));
            Assert.Equal("200016", y00.Address);

            // An unknown port fails with a plain Exception whose message starts with the text
            // below, naming the port.
            Exception e = Assert.Throws<Exception>(() => ctrl.SetPortEmulate("Z99_Obj", Controller.EMULATE_STATE.EMULATE_ON));
            Assert.StartsWith("设置Z99_Obj失败", e.Message);
            // The "_Obj" form of a name is not accepted by GetBitPort.
            Assert.Throws<Exception>(() => ctrl.GetBitPort("Y00_Obj"));
            Assert.Equal(PortType.OUT_BIT_PORT, ctrl.GetPortType("Y00"));
            Assert.NotNull(ctrl.GetApp("Latch"));
            Assert.NotNull(ctrl.GetApp("ServoMonitor"));
            // An unknown app name returns null rather than throwing.
            Assert.Null(ctrl.GetApp("NoSuchApp"));
        }

        [Fact]
        public void UnsupportedModelLeavesItsSlotEmpty()
        {
            PhoenixBus bus = Open("DevMixed", "WH301_SS", "ZZ99").Adapter.Buses[0];

            // The count covers both configured slots, even though the unknown model's slot holds
            // no controller.
            Assert.Equal(2, bus.NumofActiveController);
            Assert.Equal("Bravevia.MotionControl.WH301_SS", bus.Controllers[0].GetType().FullName);
            Assert.Null(bus.Controllers[1]);
        }

        [Fact]
        public void BoardWithoutLicenceDataStaysUnregistered()
        {
            // Create is used without Open so the handler is attached before Open raises
            // OpenedEventHandler.
            Device device = Create("DevReg", "LD5S");
            Device.RegisterInfoArgs seen = null;
            device.OpenedEventHandler += (s, e) => seen = e;
            device.Open();

            // Without licence data the board does not match, and the registration stays limited
            // and expired.
            Assert.False(seen.IsBoardMatched);
            Assert.True(device.RegInfo.IsLimited);
            Assert.True(device.RegInfo.IsExpired);
            // An arbitrary code does not register the device and leaves it expired.
            device.RegInfo.Register("0123-4567");
            Assert.False(device.RegInfo.IsSucceed);
            Assert.True(device.RegInfo.IsExpired);
        }

        [Fact]
        public void AdapterBusControllerIsUpdatedWhenTheAdapterHasNoBuses()
        {
            Adapter adapter = Open("DevAdapterBus", "LD5S").Adapter;
            // The board's controller as the adapter bus's, on an adapter that reports no buses.
            adapter.AdapterBus = adapter.Buses[0];
            adapter.Buses = null;
            // The app is looked up by the name "FirmWareupdate", spelled as written.
            FirmWareUpdate update = (FirmWareUpdate)adapter.AdapterBus.Controllers[0].GetApp("FirmWareupdate");

            // The app thread's timer calls Update; it is called here too, as a later device's timer may not tick under Mono.
            var tick = typeof(Adapter).GetMethod("Update", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            // A 256-byte all-zero image starts the update.
            update.Set(new byte[256]);
            // Each Update call advances the schedule. The loop stops at 100 or after ten calls, so
            // a stalled update fails the assert instead of hanging.
            for (int i = 0; i < 10 && update.Schedule < 100; i++)
                tick.Invoke(adapter, new object[] { null, EventArgs.Empty });
            Assert.Equal(100, update.Schedule);
        }

        [Fact]
        public void Wh108PanelReadsTheSelectedMode()
        {
            WH108 panel = (WH108)Open("DevWH108", "WH108A").Adapter.Buses[0].Controllers[0];

            // Analog input 3 selects the mode: 1 Jog, 0 Auto, 3 HW, 4 Inc. Only one mode reads
            // true at a time, as the false checks show.
            NativeDriver.SetAnalogIn(panel, 3, 1);
            Assert.True(panel.JogMode);
            Assert.False(panel.AutoMode);
            NativeDriver.SetAnalogIn(panel, 3, 0);
            Assert.True(panel.AutoMode);
            NativeDriver.SetAnalogIn(panel, 3, 3);
            Assert.True(panel.HWMode);
            NativeDriver.SetAnalogIn(panel, 3, 4);
            Assert.True(panel.IncMode);
            Assert.False(panel.JogMode);
        }

        [Fact]
        public void DorrerioPanelGivesTheOffsetsOfItsPorts()
        {
            Controller panel = Open("DevDorrerio", "DORRERIO").Adapter.Buses[0].Controllers[0];

            // A name that is not one of the panel's ports, like Handwheel_Axis0, gives -1.
            Assert.Equal(32, panel.GetPortOffset("In16"));
            Assert.Equal(33, panel.GetPortOffset("Out17"));
            Assert.Equal(-1, panel.GetPortOffset("Handwheel_Axis0"));
        }

        [Fact]
        public void AxisSettingKeepsItsFractionUnderCommaCulture()
        {
            Device device = Open("DevCulture", "LD5S");
            // Configuring one controller with two axes is what makes SWAxes[0] exist.
            device.RTCNC.RTMCC.Configure(new Device.MCCKInfo { NumOfController = 1, NumOfAxis = 2 });
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // de-DE writes fractions with a comma. The value set under it must still read back
                // as 1500.5 after the culture is restored.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                device.RTCNC.RTMCC.SWAxes[0].DefaultRev = 1500.5;
            }
            finally
            {
                // Restoring in finally keeps the changed culture from leaking into later tests on
                // this thread.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.Equal(1500.5, device.RTCNC.RTMCC.SWAxes[0].DefaultRev);
        }
    }
}
