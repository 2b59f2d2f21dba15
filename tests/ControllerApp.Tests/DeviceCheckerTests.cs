/*
 * Opens a DeviceManager on the shared host device, ticks the major timer by hand, and checks that
 * an unregistered device turns the global security rule to Expired, logs one Expired item and
 * shows the expiry text, and that the register box rejects a code. The finally block detaches the
 * log callback, terminates the manager and resets the rule to Normal, since SecurityRule is static
 * and seen by later tests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Bravevia.MotionControl;
using Bravevia.Phoenix.DeviceManager;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Xunit;

namespace ControllerApp.Tests
{
    /// <summary>The licence check over the stand-in board, which holds no registration and takes no register code.</summary>
    [Collection("host")]
    public class DeviceCheckerTests
    {
        /// <summary>The register box, its button clicked as the operator would (without a second message loop of the test).</summary>
        class Box : RegisterBox
        {
            public Box(Device device) : base(device, new Bitmap(8, 8)) { }
            /// <summary>
            /// Searches child controls recursively; Single throws if the name is missing or
            /// repeated.
            /// </summary>
            public Control Find(string name) => Controls.Find(name, true).Single();
            public void Press(string button) => InvokeOnClick(Find(button), EventArgs.Empty);
        }

        [Fact]
        public void AnUnregisteredDeviceIsReportedExpiredAndNoCodeRegistersIt()
        {
            var timer = TestHost.Start();
            var entries = new List<LogItem>();
            // Entries are added and read under the same lock.
            Log.LogItemDelegate collect = item => { lock (entries) entries.Add(item); };
            Log.LogItemCallBack += collect;
            var manager = new DeviceManager("DeviceManager");
            try
            {
                manager.Initialization(TestHost.Device, false);
                Assert.Single(manager.AxesCtrls);
                Assert.True(manager.IsOnline);
                // Launch and Fire are each called twice; the single Expired entry checked below
                // shows that repeats do not log expiry again.
                manager.Launch();
                manager.Launch();
                timer.Fire();
                timer.Fire();

                Assert.Equal(SecurityRules.Expired, Security.SecurityRule);
                Assert.Equal("已过期", manager.DeviceChecker.DisplayRemainTime);
                lock (entries)
                    Assert.Single(entries, e => e.StateId == "Expired");

                using (var box = new Box(manager.Device))
                {
                    Assert.Equal("设备不匹配", box.Find("lbl_ErrorMsg").Text);
                    box.Find("tbx_RegCode").Text = "0123-4567-89AB-CDEF";
                    box.Press("btn_Reg");
                    Assert.StartsWith("注册失败：", box.Find("lbl_RegMsg").Text);
                }
                // The rejected code leaves registration unsucceeded, and one more tick keeps the
                // rule Expired.
                Assert.False(manager.Device.RegInfo.IsSucceed);
                timer.Fire();
                Assert.Equal(SecurityRules.Expired, Security.SecurityRule);
            }
            finally
            {
                Log.LogItemCallBack -= collect;
                manager.Terminate();
                Security.SecurityRule = SecurityRules.Normal;
            }
        }
    }
}
