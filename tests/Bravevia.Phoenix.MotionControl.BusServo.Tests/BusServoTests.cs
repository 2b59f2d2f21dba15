/*
 * Brings up a controller with one bus-servo drive so that a test can read and write its
 * parameters. The fixture starts the framework host under a fresh temp folder and writes the
 * drive's parameter file. It then initializes the motion-control core and the servo manager from
 * Lua tables and launches the manager once for the whole test class. The test checks a parameter's
 * file default, writes a new value, and reads both parameters back.
 */
using System;
using System.IO;
using Bravevia.Phoenix.MotionControl.Core;
using LuaNet;
using Xunit;

namespace Bravevia.Phoenix.MotionControl.BusServo.Tests
{
    /// <summary>
    /// The servo manager of a controller with one WISE drive (slave 1) on axis X, initialized from its Lua
    /// table and launched; the drive's parameter library is WSDA.prm in the boot folder's BusServoConfig.
    /// </summary>
    public class BusServoFixture : IDisposable
    {
        /// <summary>
        /// Each fixture gets its own GUID-named folder, so no earlier run's config files are picked
        /// up. Dispose deletes the folder.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "busservo-" + Guid.NewGuid().ToString("N"));

        public BusServoFixture()
        {
            TestHost.Start(root);
            // The controller board (not opened: the motion-control core runs as V5); the servo licence is read from it.
            Bravevia.MotionControl.NativeDriver.Buses = new string[0][];
            new Bravevia.MotionControl.Device("BusDev");
            string config = Path.Combine(root, "boot", "BusServoConfig");
            Directory.CreateDirectory(config);
            // The lines after the header give ID;Name;Unit;Min;Max;Default. Parameter 256 starts
            // at 400 and parameter 257 at 40, the values the test reads before and after its
            // write.
            File.WriteAllText(Path.Combine(config, "WSDA.prm"), "# ID;Name;Unit;Min;Max;Default\n256;Speed loop gain;Hz;10;2000;400\n257;Position loop gain;1/s;10;2000;40\n");
            using (var core = new CLua())
            {
                CLuaDLL.DoString(core.LuaState, "Core = { Adapter = { NumOfController = 1, [0] = { Map = { [0] = 0, [1] = -1 } } } }");
                // Leaves the Core table on top of the Lua stack for the initialization calls that
                // take this state.
                CLuaDLL.GetGlobal(core.LuaState, "Core");
                MotionControlCore.Axes[0] = new PhysicalAxis("X", 0);
                MotionControlCore.MCC.Initialization(core.LuaState);
                MotionControlCore.Axes.Initialization(core);
            }
            ServoManager.Instance.ServoID[0] = 1;
            using (var lua = new CLua())
            {
                CLuaDLL.DoString(lua.LuaState, "BusServo = { Adapter = { [0] = { TypeName = 'LD21E', Map = { [0] = 0, [1] = -1 } } }, T = 0.001 }");
                CLuaDLL.DoString(lua.LuaState, "return BusServo.Adapter[0]");
                CLuaDLL.LuaPushLightUserData(lua.LuaState, new IntPtr(0x1000));
                // After the push, the adapter table sits at -2 below the pointer. SetField stores
                // the pointer under that name and pops it, leaving the table for the next field
                // and for the Pop that follows.
                CLuaDLL.SetField(lua.LuaState, -2, "BusDownFifo");
                CLuaDLL.LuaPushLightUserData(lua.LuaState, new IntPtr(0x2000));
                CLuaDLL.SetField(lua.LuaState, -2, "BusUpFifo");
                CLuaDLL.Pop(lua.LuaState, 1);
                CLuaDLL.GetGlobal(lua.LuaState, "BusServo");
                ServoManager.Instance.Initialize(lua, "BusServo");
            }
            ServoManager.Instance.Launch();
        }

        public void Dispose()
        {
            // The launched manager is terminated before its folder is removed. A delete that fails
            // with IOException is ignored.
            ServoManager.Instance.Terminate();
            try { Directory.Delete(root, true); } catch (IOException) { }
        }
    }

    public class BusServoTests : IClassFixture<BusServoFixture>
    {
        private readonly BusServoFixture fixture;

        public BusServoTests(BusServoFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void AParameterWrittenToADriveIsReadBack()
        {
            ServoServices servo = BusServo.Servos[0];
            Assert.True(servo.Comm.IsConnected());
            Assert.Equal("400", servo.Param[256]);

            servo.Param[256] = "750";

            Assert.Equal("750", servo.Param[256]);
            Assert.Equal("40", servo.Param[257]);
        }
    }
}
